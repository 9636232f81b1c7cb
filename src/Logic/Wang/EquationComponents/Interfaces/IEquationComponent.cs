/*
 * Declares the parts an equation is built from. Each component has a description, a negation flag
 * and a relation to another component. IWord adds nothing to that, while IGroup nests further
 * groups and words and tracks the ones most recently set. It also records the RelationType between
 * its elements, can be marked executable and exposes its text as a char array.
 */
using FormalLanguages.Logic.Wang.Relation.Interfaces;
using System.Collections.Generic;

namespace FormalLanguages.Logic.Wang.EquationComponents.Interfaces
{
    public interface IEquationComponent
    {
        bool IsNegation { get; set; }
        IRelation Relation { get; set; }
        string Description { get; set; }
        void SetDescription(string _description);
    }
    public interface IGroup : IEquationComponent
    {
        List<IGroup> Groups { get; set; }
        List<IWord> Words { get; set; }
        IWord CreateNewWord(string _description);
        IGroup CreateNewGroup(string _description);
        IGroup LastSetGroup { get; }
        IWord LastSetWord { get; }
        void SetRelationBetweenGroupElements(IEquationComponent _firstComponent, IEquationComponent _secondComponent,
            Relation.Implementations.RelationType _relationType);
        Relation.Implementations.RelationType RelationBetweenElements { get; set; }
        void ChangeGroupRelation(Relation.Implementations.RelationType _relationType);
        bool IsExecutable { get; set; }
        char[] EquationArray { get; }
        string RemoveParenthesis();
    }
    public interface IWord : IEquationComponent
    {
    }
}
