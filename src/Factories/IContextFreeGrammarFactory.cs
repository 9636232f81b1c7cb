/*
 * Declares where context-free grammar code gets new grammars, productions, symbols and results,
 * returned only as interfaces so callers do not depend on the concrete classes.
 */
using FormalLanguages.Logic.ContextFreeGrammar.Grammar.Interfaces;
using FormalLanguages.Logic.ContextFreeGrammar.GrammarEngine.Interfaces;
using FormalLanguages.Logic.ContextFreeGrammar.GrammarProduction.NotTerminalSymbols.Interfaces;
using FormalLanguages.Logic.ContextFreeGrammar.GrammarProduction.Production.Interfaces;
using FormalLanguages.Logic.ContextFreeGrammar.GrammarProduction.ProductionSymbol.Interfaces;

namespace FormalLanguages.Factories
{
    public interface IContextFreeGrammarFactory
    {
        IContextFreeGrammar CreateContextFreeGrammar();
        IContextFreeProduction CreateNewContextFreeProduction();
        IContextFreeNotTerminalSymbol CreateContextFreeNotTerminalSymbol();
        ISymbol CreateNewSymbol();
        IResult CreateNewResult();
    }
}
