/*
 * Describes one side of an equation: a text description and an expression group. ILeftSide and
 * IRightSide add no members and only mark the side.
 */
using FormalLanguages.Logic.Wang.EquationComponents.Interfaces;

namespace FormalLanguages.Logic.Wang.Equation.Interfaces
{
    public interface IEquation
    {
        string Description { get; }
        IGroup Expression { get; }
        void CreateNewExpression(string _description);
    }

    public interface ILeftSide : IEquation
    {
    }

    public interface IRightSide : IEquation
    {
    }
}
