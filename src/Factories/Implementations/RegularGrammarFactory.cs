/*
 * Builds the regular-grammar objects behind the factory interface. The grammar and the production
 * each receive this factory as their only constructor argument, while both symbol kinds are built
 * with no arguments.
 */
using FormalLanguages.Logic.RegularGrammar.Grammar.Implementations;
using FormalLanguages.Logic.RegularGrammar.Grammar.Interfaces;
using FormalLanguages.Logic.RegularGrammar.GrammarProduction.NotTerminalSymbols.Implementations;
using FormalLanguages.Logic.RegularGrammar.GrammarProduction.NotTerminalSymbols.Interfaces;
using FormalLanguages.Logic.RegularGrammar.GrammarProduction.Production.Implementations;
using FormalLanguages.Logic.RegularGrammar.GrammarProduction.Production.Interfaces;
using FormalLanguages.Logic.RegularGrammar.GrammarProduction.TerminalSymbols.Implementations;
using FormalLanguages.Logic.RegularGrammar.GrammarProduction.TerminalSymbols.Interfaces;

namespace FormalLanguages.Factories.Implementations
{
    public class RegularGrammarFactory : IRegularGrammarFactory
    {
        public IRegularGrammar CreateNewGrammar()
        {
            // Each call returns a new grammar, which holds this same factory instance.
            return new RegularGrammar(this);
        }

        public IRegProduction CreateNewRegProduction()
        {
            return new RegProduction(this);
        }

        /// <summary>
        /// Both symbol methods build a new object on every call, so nothing is cached or shared
        /// between callers.
        /// </summary>
        public IRegNotTerminalSymbol CreateNotTerminalSymbol()
        {
            return new RegNotTerminalSymbol();
        }

        public IRegTerminalSymbol CreateTerminalSymbol()
        {
            return new RegTerminalSymbol();
        }
    }
}
