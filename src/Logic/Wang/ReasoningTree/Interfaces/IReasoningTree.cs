/*
 * Declares a reasoning tree as a flat list of branches, plus a list of AlgorithmResult values.
 */
using FormalLanguages.Logic.Wang.Branches.Interfaces;
using FormalLanguages.Logic.Wang.Result;
using System.Collections.Generic;

namespace FormalLanguages.Logic.Wang.ReasoningTree.Interfaces
{
    public interface IReasoningTree
    {
        List<IBranch> Branches { get; set; }
        void AddNewBranch(IBranch _newBranch);
        List<AlgorithmResult> Result { get; set; }
    }
}
