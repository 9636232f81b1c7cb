/*
 * Declares where the Wang algorithm code gets new branches, equation sides, words, groups,
 * relations and results; all but the result come back as interfaces.
 */
using FormalLanguages.Logic.Wang.Branches.Interfaces;
using FormalLanguages.Logic.Wang.Equation.Interfaces;
using FormalLanguages.Logic.Wang.EquationComponents.Interfaces;
using FormalLanguages.Logic.Wang.Relation.Interfaces;
using FormalLanguages.Logic.Wang.Result;

namespace FormalLanguages.Factories
{
    public interface IWangFactory
    {
        IBranch CreateNewBranch();
        ILeftSide CreateLeftEquation();
        IRightSide CreateRightEquation();
        IWord CreateNewWord();
        IGroup CreateNewGroup();
        IRelation CreateNewRelation();
        AlgorithmResult CreateAlgorithmResult();
    }
}
