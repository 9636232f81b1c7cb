/*
 * Declares the context-free grammar engine and the result type it returns. The engine builds a
 * grammar from productions and a start symbol. It expands the grammar for a given loop count into
 * results and tests whether a word belongs to it.
 */
using FormalLanguages.Logic.ContextFreeGrammar.GrammarProduction.ProductionSymbol;
using FormalLanguages.Logic.ContextFreeGrammar.GrammarProduction.ProductionSymbol.Interfaces;
using FormalLanguages.Model;
using System;
using System.Collections.Generic;

namespace FormalLanguages.Logic.ContextFreeGrammar.GrammarEngine.Interfaces
{
    public interface IContextFreeGrammarEngine
    {
        void PrepareGrammar();
        List<IResult> CalculateGrammar(int _loopCount);
        void CreateNewGrammar();
        bool DoesWordBelongsToGrammar(string _word);
        void AddNewProduction(string _leftSide, List<ISymbol> _rightSymbols, string _startWord);
        void CreateGrammarProductions(List<Production> _production, string _startSymbol);

    }


    public interface IResult 
    {
        List<ISymbol> ProductionResult { get; set; }
        void AddNewSymbolList(List<ISymbol> _symbols);
        void AddNewSymbol(ISymbol _symbol);
        void ReplaceNotTerminalSymbolByProduction(ISymbol _symbol, GrammarProduction.Production.Interfaces.IContextFreeProduction _production);
        /// <summary>
        /// Read-only text form of the result, which can only be changed through the symbol-list
        /// methods and the production replacement.
        /// </summary>
        String Results { get; }
    }
}
