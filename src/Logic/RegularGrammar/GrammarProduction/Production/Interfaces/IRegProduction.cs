/*
 * Declares one regular production: a nonterminal on the left, plus a terminal and a nonterminal on
 * the right, with an ID and first and last flags. SetProduction receives both sides as raw
 * strings, together with the grammar's LinearType and the start symbol.
 */
using FormalLanguages.Logic.RegularGrammar.GrammarProduction.NotTerminalSymbols.Interfaces;
using FormalLanguages.Logic.RegularGrammar.GrammarProduction.TerminalSymbols.Interfaces;
using FormalLanguages.Logic.RegularGrammar.Enums;
using System;

namespace FormalLanguages.Logic.RegularGrammar.GrammarProduction.Production.Interfaces
{
    public interface IRegProduction
    {
        IRegTerminalSymbol TerminalSymbol { get; set; }
        IRegNotTerminalSymbol LeftSideOfGrammar { get; set; }
        IRegNotTerminalSymbol RightSideOfGrammar { get; set; }
        void SetProduction(string _leftSideOfGrammar, string _rightSideOfGrammar, LinearType _grammarLinearType, string _startSymbol);
        int ID { get; set; }
        Boolean IsLastProduction { get; set; }
        Boolean IsFirstProduction { get; set; }
       
    }
}
