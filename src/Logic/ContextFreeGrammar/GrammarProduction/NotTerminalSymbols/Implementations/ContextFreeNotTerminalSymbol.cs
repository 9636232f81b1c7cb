/*
 * Holds a production's left non-terminal as a string; the char overload stores the one-character
 * string, which the engine compares with symbol descriptions.
 */
using FormalLanguages.Logic.ContextFreeGrammar.GrammarProduction.NotTerminalSymbols.Interfaces;

namespace FormalLanguages.Logic.ContextFreeGrammar.GrammarProduction.NotTerminalSymbols.Implementations
{
    public class ContextFreeNotTerminalSymbol : IContextFreeNotTerminalSymbol
    {
		private string notTerminalSymbol;
		public string NotTerminalSymbol { get => notTerminalSymbol; set => notTerminalSymbol = value; }

		public void SetNotTerminalSymbol(string _symbol)
		{
			NotTerminalSymbol = _symbol;
		}
		public void SetNotTerminalSymbol(char _symbol)
		{
			NotTerminalSymbol = _symbol.ToString();
		}
	}
}
