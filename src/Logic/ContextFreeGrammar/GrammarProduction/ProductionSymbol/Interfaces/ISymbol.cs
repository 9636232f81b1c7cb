/*
 * Declares a production symbol with a text and a SymbolType; the overloads set it from a string or
 * a char, with or without changing its type.
 */
using FormalLanguages.Logic.ContextFreeGrammar.Enums;
using System;

namespace FormalLanguages.Logic.ContextFreeGrammar.GrammarProduction.ProductionSymbol.Interfaces
{
    public interface ISymbol
    {
        string Description { get; }
        SymbolType Type { get; set; }
        void SetSymbol(string _symbol, SymbolType _type);
        void SetSymbol(char _symbol, SymbolType _type);
        void SetSymbol(string _symbol);
        void SetSymbol(char _symbol);
    }
}
