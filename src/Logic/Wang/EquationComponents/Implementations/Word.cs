/*
 * Leaf element standing for one character of expression text; it adds no members.
 */
using FormalLanguages.Logic.Wang.EquationComponents.Interfaces;

namespace FormalLanguages.Logic.Wang.EquationComponents.Implementations
{
	public class Word : EquationComponent, IWord
	{
		public Word(){}
	}
}
