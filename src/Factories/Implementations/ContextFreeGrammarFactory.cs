/*
 * Builds the concrete context-free grammar objects behind the factory interface, a new object on
 * every call. Grammars and productions receive this factory so they can create their own parts
 * through it, while non-terminal symbols, symbols and results are built with no dependencies.
 */
using FormalLanguages.Logic.ContextFreeGrammar.Grammar.Implementations;
using FormalLanguages.Logic.ContextFreeGrammar.Grammar.Interfaces;
using FormalLanguages.Logic.ContextFreeGrammar.GrammarEngine.Implementations;
using FormalLanguages.Logic.ContextFreeGrammar.GrammarEngine.Interfaces;
using FormalLanguages.Logic.ContextFreeGrammar.GrammarProduction.NotTerminalSymbols.Implementations;
using FormalLanguages.Logic.ContextFreeGrammar.GrammarProduction.NotTerminalSymbols.Interfaces;
using FormalLanguages.Logic.ContextFreeGrammar.GrammarProduction.Production.Implementations;
using FormalLanguages.Logic.ContextFreeGrammar.GrammarProduction.Production.Interfaces;
using FormalLanguages.Logic.ContextFreeGrammar.GrammarProduction.ProductionSymbol.Implementations;
using FormalLanguages.Logic.ContextFreeGrammar.GrammarProduction.ProductionSymbol.Interfaces;

namespace FormalLanguages.Factories.Implementations
{
    public class ContextFreeGrammarFactory : IContextFreeGrammarFactory
    {
        public IContextFreeGrammar CreateContextFreeGrammar()
        {
            // The grammar gets this very factory instance, so any parts it creates through its
            // factory come from here and not from a separately resolved factory.
            return new ContextFreeGrammar(this);
        }

        public IContextFreeProduction CreateNewContextFreeProduction()
        {
            return new ContextFreeProduction(this);
        }

        public IContextFreeNotTerminalSymbol CreateContextFreeNotTerminalSymbol()
        {
            // Unlike grammars and productions, non-terminal symbols, symbols and results are built
            // without a factory.
            return new ContextFreeNotTerminalSymbol();
        }

        public ISymbol CreateNewSymbol()
        {
            return new Symbol();
        }

        public IResult CreateNewResult()
        {
            return new Result();
        }
    }
}
