/*
 * Declares a regular-grammar nonterminal held as a string and set only from a string.
 */
using FormalLanguages.Logic.ContextFreeGrammar.Enums;

namespace FormalLanguages.Logic.RegularGrammar.GrammarProduction.NotTerminalSymbols.Interfaces
{
    public interface IRegNotTerminalSymbol
    {
        string NotTerminalSymbol { get; set; }
        void SetNotTerminalSymbol(string _notTerminalSymbol);
    }
}
