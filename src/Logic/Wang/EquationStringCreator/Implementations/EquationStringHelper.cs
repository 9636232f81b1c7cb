/*
 * Builds branches from text by parsing each side's string into a new expression held by the
 * factory's left-side and right-side objects.
 */
using FormalLanguages.Factories;
using FormalLanguages.Logic.Wang.Branches.Interfaces;
using FormalLanguages.Logic.Wang.Equation.Interfaces;
using FormalLanguages.Logic.Wang.EquationComponents.Interfaces;
using FormalLanguages.Logic.Wang.EquationStringCreator.Interfaces;
using FormalLanguages.Logic.Wang.Relation.Interfaces;

namespace FormalLanguages.Logic.Wang.EquationStringCreator.Implementations
{
	public class EquationStringHelper : IEquationStringHelper
    {
		private IWangFactory logicFactory;
		public EquationStringHelper(IWangFactory _logicFactory)
		{
			this.logicFactory = _logicFactory;
		}

		public IBranch CreateStructureBasedOnEquation(string _leftEquation, string _rightEquation)
		{
			var branch = logicFactory.CreateNewBranch();
			var leftSide = logicFactory.CreateLeftEquation();
			// CreateNewExpression parses the text and flags the side's top group as executable.
			leftSide.CreateNewExpression(_leftEquation);
			branch.LeftEquation = leftSide;
			var rightSide = logicFactory.CreateRightEquation();
			rightSide.CreateNewExpression(_rightEquation);
			branch.RightEquation = rightSide;

			return branch;
		}

		public IBranch CreateBranchBasedOnAttachedBranch(IBranch _attachedBranch)
		{
			// Copies by re-parsing both sides' current text, so the new branch gets fresh
			// components instead of sharing them; a side whose operators ChangeGroupRelation
			// rewrote is copied with the rewritten text.
			return CreateStructureBasedOnEquation(_attachedBranch.LeftEquation.Description, _attachedBranch.RightEquation.Description);
        }
	}
}
