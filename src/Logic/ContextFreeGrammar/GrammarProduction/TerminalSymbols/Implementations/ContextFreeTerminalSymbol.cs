/*
 * Holds a terminal symbol as a string; the char overload stores its one-character string, so both
 * setters leave TerminalSymbol in the same form.
 */
using FormalLanguages.Logic.ContextFreeGrammar.GrammarProduction.TerminalSymbols.Interfaces;

namespace FormalLanguages.Logic.ContextFreeGrammar.GrammarProduction.TerminalSymbols.Implementations
{
    public class ContextFreeTerminalSymbol : IContextFreeTerminalSymbol
    {
        private string terminalSymbol;
        public string TerminalSymbol { get => terminalSymbol; set => terminalSymbol = value; }

        public void SetTerminalSymbol(string _symbol)
		{
            TerminalSymbol = _symbol;
		}
		public void SetTerminalSymbol(char _symbol)
		{
			TerminalSymbol = _symbol.ToString();
		}
	}
}
