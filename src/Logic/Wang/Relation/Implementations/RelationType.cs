/*
 * Each value equals the character code of the symbol noted beside it.
 */
namespace FormalLanguages.Logic.Wang.Relation.Implementations
{
    public enum RelationType
    {
        Conjunction = 38, // &
        Common = 44, // ,
        Alternative = 124, // |
        None = 125 // }
    }
}
