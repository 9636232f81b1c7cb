/*
 * Builds an IBranch either from left and right equation strings or from an existing branch.
 */
using FormalLanguages.Logic.Wang.Branches.Interfaces;

namespace FormalLanguages.Logic.Wang.EquationStringCreator.Interfaces
{
    public interface IEquationStringHelper
    {
        IBranch CreateStructureBasedOnEquation(string _leftEquation, string _rightEquation);
        IBranch CreateBranchBasedOnAttachedBranch(IBranch _attachedBranch);
    }
}
