/*
 * Declares a nonterminal symbol stored as a string, settable from a string or a single character.
 */
namespace FormalLanguages.Logic.ContextFreeGrammar.GrammarProduction.NotTerminalSymbols.Interfaces
{
    public interface IContextFreeNotTerminalSymbol
    {
        string NotTerminalSymbol { get; set; }
         void SetNotTerminalSymbol(string _symbol);
         void SetNotTerminalSymbol(char _symbol);
    }
}
