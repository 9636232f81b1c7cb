/*
 * Declares a link of a given RelationType from this component to another equation component.
 */
using FormalLanguages.Logic.Wang.EquationComponents.Interfaces;

namespace FormalLanguages.Logic.Wang.Relation.Interfaces
{
    public interface IRelation
    {
        Implementations.RelationType RelationType { get; set; }
        IEquationComponent RelatedObject { get; set; }
    }
}
