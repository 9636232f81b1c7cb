/*
 * Holds one production's terminal text, which the engine appends or prepends during generation and
 * compares with a single word character during checking. An empty string marks a production with
 * no terminal.
 */
using FormalLanguages.Logic.RegularGrammar.GrammarProduction.TerminalSymbols.Interfaces;

namespace FormalLanguages.Logic.RegularGrammar.GrammarProduction.TerminalSymbols.Implementations
{
    public class RegTerminalSymbol : IRegTerminalSymbol
    {
        public RegTerminalSymbol()
        {

        }
        private string terminalSymbol;

        public string TerminalSymbol
        {
            get { return terminalSymbol; }
            set { terminalSymbol = value; }
        }

        public void SetTerminalSymbol(string _terminalSymbol)
        {
            TerminalSymbol = _terminalSymbol;
        }
    }
}
