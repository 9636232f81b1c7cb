/*
 * Declares the entry point that turns left and right equation strings into an IBranch.
 */
using FormalLanguages.Logic.Wang.Branches.Interfaces;

namespace FormalLanguages.Logic.Wang.WangEngine.Interfaces
{
    public interface IWangEngine
    {
        IBranch CreateReasoningTree(string _leftEquation, string _rightEquation);
    }
}
