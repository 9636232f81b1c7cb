/*
 * Builds the concrete objects of the Wang algorithm behind its factory interface, a new one on
 * every call. Equation sides and groups receive this factory so they can create further parts
 * through it, and each group also gets its own string helper built on the same factory.
 */
using FormalLanguages.Logic.Wang.Branches.Implementations;
using FormalLanguages.Logic.Wang.Branches.Interfaces;
using FormalLanguages.Logic.Wang.Equation.Implementations;
using FormalLanguages.Logic.Wang.Equation.Interfaces;
using FormalLanguages.Logic.Wang.EquationComponents.Implementations;
using FormalLanguages.Logic.Wang.EquationComponents.Interfaces;
using FormalLanguages.Logic.Wang.EquationStringCreator.Implementations;
using FormalLanguages.Logic.Wang.Relation.Interfaces;
using FormalLanguages.Logic.Wang.Result;

namespace FormalLanguages.Factories.Implementations
{
    public class WangFactory : IWangFactory
    {
        public IBranch CreateNewBranch()
        {
            return new Branch();
        }

        public ILeftSide CreateLeftEquation()
        {
            return new LeftSide(this);
        }

        public IRightSide CreateRightEquation()
        {
            return new RightSide(this);
        }

        public IWord CreateNewWord()
        {
            return new Word();
        }

        public IGroup CreateNewGroup()
        {
            //Group takes a helper that takes this factory back, so the helper is made here and not injected
            return new Group(this, new EquationStringHelper(this));
        }

        public IRelation CreateNewRelation()
        {
            // Qualified because the Relation implementations namespace is not imported here; the
            // partial name resolves from the enclosing FormalLanguages namespace.
            return new Logic.Wang.Relation.Implementations.Relation();
        }

        public AlgorithmResult CreateAlgorithmResult()
        {
            return new AlgorithmResult();
        }
    }
}
