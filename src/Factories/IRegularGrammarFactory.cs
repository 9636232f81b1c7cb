/*
 * Declares how regular-grammar objects are created: a whole grammar, a production, a non-terminal
 * symbol and a terminal symbol, each returned only through its interface.
 */
using FormalLanguages.Logic.RegularGrammar.Grammar.Interfaces;
using FormalLanguages.Logic.RegularGrammar.GrammarProduction.NotTerminalSymbols.Interfaces;
using FormalLanguages.Logic.RegularGrammar.GrammarProduction.Production.Interfaces;
using FormalLanguages.Logic.RegularGrammar.GrammarProduction.TerminalSymbols.Interfaces;

namespace FormalLanguages.Factories
{
    public interface IRegularGrammarFactory
    {
        IRegularGrammar CreateNewGrammar();
        IRegProduction CreateNewRegProduction();
        IRegNotTerminalSymbol CreateNotTerminalSymbol();
        IRegTerminalSymbol CreateTerminalSymbol();
    }
}
