/*
 * Right side of a branch, adding nothing to Equation beyond the IRightSide type, with the factory
 * passed to the base.
 */
using FormalLanguages.Factories;
using FormalLanguages.Logic.Wang.Equation.Interfaces;
using FormalLanguages.Logic.Wang.EquationComponents.Interfaces;

namespace FormalLanguages.Logic.Wang.Equation.Implementations
{
	public class RightSide : Equation, IRightSide
    {
        public RightSide(IWangFactory _logicFactory) : base(_logicFactory)
        {
        }
    }
}
