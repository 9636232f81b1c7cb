/*
 * Declares the contract for a context-free grammar held as a list of productions. Rules are added
 * one at a time, either from two raw strings or from a left-side string plus a ready-made symbol
 * list and the start word. How the strings are parsed is left to implementing classes.
 */
using FormalLanguages.Logic.ContextFreeGrammar.Enums;
using FormalLanguages.Logic.ContextFreeGrammar.GrammarProduction.NotTerminalSymbols;
using FormalLanguages.Logic.ContextFreeGrammar.GrammarProduction.NotTerminalSymbols.Interfaces;
using FormalLanguages.Logic.ContextFreeGrammar.GrammarProduction.Production;
using FormalLanguages.Logic.ContextFreeGrammar.GrammarProduction.Production.Interfaces;
using FormalLanguages.Logic.ContextFreeGrammar.GrammarProduction.ProductionSymbol;
using FormalLanguages.Logic.ContextFreeGrammar.GrammarProduction.ProductionSymbol.Interfaces;
using FormalLanguages.Logic.ContextFreeGrammar.GrammarProduction.TerminalSymbols;
using FormalLanguages.Logic.ContextFreeGrammar.GrammarProduction.TerminalSymbols.Interfaces;
using System.Collections.Generic;

namespace FormalLanguages.Logic.ContextFreeGrammar.Grammar.Interfaces
{
    public interface IContextFreeGrammar
    {
        List<IContextFreeProduction> ProductionList { get; set; }
        void AddNewProduction(string _leftSideOfGrammar, string _rightSideOfGrammar);
        /// <summary>
        /// Unlike the two-string overload, this one also receives the start word, so it can tell
        /// which production starts the grammar.
        /// </summary>
        void AddNewProduction(string _leftSideOfGrammar, List<ISymbol> _rightSideOfGrammar, string _startWord);
    }
}
