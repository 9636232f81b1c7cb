/*
 * Declares a terminal symbol stored as a string, settable from a string or a single character.
 */
namespace FormalLanguages.Logic.ContextFreeGrammar.GrammarProduction.TerminalSymbols.Interfaces
{
    public interface IContextFreeTerminalSymbol
    {
        string TerminalSymbol { get; set; }
        void SetTerminalSymbol(string _symbol);
        void SetTerminalSymbol(char _symbol);
    }
}
