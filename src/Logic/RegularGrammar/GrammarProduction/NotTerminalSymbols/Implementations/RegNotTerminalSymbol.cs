/*
 * Holds one nonterminal name as a string. RegProduction keeps its left side and its right-side
 * nonterminal in instances of this, and an empty string marks a right side with no nonterminal.
 */
using FormalLanguages.Logic.RegularGrammar.GrammarProduction.NotTerminalSymbols.Interfaces;

namespace FormalLanguages.Logic.RegularGrammar.GrammarProduction.NotTerminalSymbols.Implementations
{
    public class RegNotTerminalSymbol : IRegNotTerminalSymbol
    {
        public RegNotTerminalSymbol()
        {

        }
        private string notTerminalSymbol;

        public string NotTerminalSymbol
        {
            get { return notTerminalSymbol; }
            set { notTerminalSymbol = value; }
        }

        public void SetNotTerminalSymbol(string _notTerminalSymbol)
        {
            NotTerminalSymbol = _notTerminalSymbol;
        }
    }
}
