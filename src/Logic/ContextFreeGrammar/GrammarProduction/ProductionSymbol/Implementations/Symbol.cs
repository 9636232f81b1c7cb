/*
 * Holds one grammar symbol as a string plus its type. The two-argument overloads set the given
 * type. The one-argument overloads infer it in SetType: text passing IsUpper becomes a
 * non-terminal, text passing IsLower a terminal, and text passing neither leaves Type unchanged.
 * Description can be set only through these methods.
 */
using FormalLanguages.ExtensionMethods;
using FormalLanguages.Logic.ContextFreeGrammar.Enums;
using FormalLanguages.Logic.ContextFreeGrammar.GrammarProduction.ProductionSymbol.Interfaces;
using System;

namespace FormalLanguages.Logic.ContextFreeGrammar.GrammarProduction.ProductionSymbol.Implementations
{
    public class Symbol : ISymbol
    {
        private string description;
        private SymbolType symbolType;
        public string Description { get => description; private set => description = value; }
        public SymbolType Type { get => symbolType; set => symbolType = value; }
        public void SetSymbol(string _symbol, SymbolType _type)
		{
            Description = _symbol;
            Type = _type;
		}
		public void SetSymbol(char _symbol, SymbolType _type)
		{
			Description = _symbol.ToString();
			Type = _type;
		}
		public void SetSymbol(string _symbol)
		{
			Description = _symbol;
			SetType(_symbol);
		}
		public void SetSymbol(char _symbol)
		{
			Description = _symbol.ToString();
			SetType(_symbol.ToString());
		}
		private void SetType(string _symbol)
		{
			if (_symbol.IsUpper())
			{
				Type = SymbolType.NotTerminal;
			}
			else if (_symbol.IsLower())
			{
				Type = SymbolType.Terminal;
			}
		}
    }
}
