/*
 * Declares a regular-grammar terminal held as a string and set only from a string.
 */
using FormalLanguages.Logic.ContextFreeGrammar.Enums;
using System;

namespace FormalLanguages.Logic.RegularGrammar.GrammarProduction.TerminalSymbols.Interfaces
{
    public interface IRegTerminalSymbol
    {
        String TerminalSymbol { get; set; }
        void SetTerminalSymbol(string _terminalSymbol);
    }
}
