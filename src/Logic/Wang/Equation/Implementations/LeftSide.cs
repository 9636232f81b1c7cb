/*
 * Left side of a branch, adding nothing to Equation beyond the ILeftSide type, with the factory
 * passed to the base.
 */
using FormalLanguages.Factories;
using FormalLanguages.Logic.Wang.Equation.Interfaces;
using FormalLanguages.Logic.Wang.EquationComponents.Interfaces;

namespace FormalLanguages.Logic.Wang.Equation.Implementations
{
	public class LeftSide : Equation, ILeftSide
    {
        public LeftSide(IWangFactory _logicFactory) : base(_logicFactory)
        {
        }
    }
}
