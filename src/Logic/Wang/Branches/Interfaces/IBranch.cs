/*
 * Declares one node of a reasoning tree: left and right equation sides, a truth flag, an index,
 * child branches and an AlgorithmResult. It also holds a WPF TreeViewItem, which ties the node to
 * an on-screen tree entry.
 */
using FormalLanguages.Logic.Wang.Equation.Interfaces;
using FormalLanguages.Logic.Wang.Result;
using System.Collections.Generic;
using System.Windows.Controls;
namespace FormalLanguages.Logic.Wang.Branches.Interfaces
{
    public interface IBranch
    {
        bool IsTrue { get; set; }
        ILeftSide LeftEquation { get; set; }
        IRightSide RightEquation { get; set; }
        double BranchIndex { get; set; }
        string FullEquation { get; }
        string FullLeftEquation { get; }
        string FullRightEquation { get; }
        List<IBranch> Children { get; set; }
        TreeViewItem TreeViewChild { get; set; }
        AlgorithmResult Result { get; set; }
    }
}
