/*
 * Marks a regular grammar as left-linear, right-linear, or None.
 */
namespace FormalLanguages.Logic.RegularGrammar.Enums
{
    public enum LinearType
    {
        Left,
        Right,
        None
    }
}
