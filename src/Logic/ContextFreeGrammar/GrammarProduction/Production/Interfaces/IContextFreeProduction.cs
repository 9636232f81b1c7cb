/*
 * Declares one context-free production: a single nonterminal on the left and an ordered symbol
 * list on the right, with an ID and flags for the start and last productions. It can be filled
 * from two strings, or from a left string, a prebuilt symbol list and the start word. These match
 * the two grammar-level AddNewProduction overloads.
 */
using FormalLanguages.Logic.ContextFreeGrammar.GrammarProduction.NotTerminalSymbols;
using FormalLanguages.Logic.ContextFreeGrammar.GrammarProduction.NotTerminalSymbols.Interfaces;
using FormalLanguages.Logic.ContextFreeGrammar.GrammarProduction.ProductionSymbol;
using FormalLanguages.Logic.ContextFreeGrammar.GrammarProduction.ProductionSymbol.Interfaces;
using FormalLanguages.Logic.ContextFreeGrammar.GrammarProduction.TerminalSymbols;
using FormalLanguages.Logic.ContextFreeGrammar.GrammarProduction.TerminalSymbols.Interfaces;
using System.Collections.Generic;

namespace FormalLanguages.Logic.ContextFreeGrammar.GrammarProduction.Production.Interfaces
{
    public interface IContextFreeProduction
    {
        IContextFreeNotTerminalSymbol LeftNotTerminalSymbol { get; set; }
        /// <summary>
        /// Description has no setter, so its text comes from the implementation, not from callers.
        /// </summary>
        string Description { get; }
        List<ISymbol> RightSideOfProduction { get; set; }
        int ID { get; set; }
        bool IsLastProduction { get; set; }
        bool IsStartProduction { get; set; }
        void SetProduction(string _leftSideOfGrammar, string _rightSideOfGrammar);
        void SetProduction(string _leftSideOfGrammar, List<ISymbol> _rightSideOfGrammar, string _startWord);
    }
}
