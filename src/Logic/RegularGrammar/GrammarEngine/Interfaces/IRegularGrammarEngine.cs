/*
 * Declares the regular grammar engine: it builds a grammar from productions, a start symbol and a
 * LinearType, expands it for a loop count into strings, and checks a word.
 */
using FormalLanguages.Logic.ContextFreeGrammar.GrammarProduction.Production.Interfaces;
using FormalLanguages.Logic.RegularGrammar.Enums;
using FormalLanguages.Model;
using System;
using System.Collections.Generic;

namespace FormalLanguages.Logic.RegularGrammar.GrammarEngine.Interfaces
{
    public interface IRegularGrammarEngine
    {
        void PrepareGrammar();
        void CreateNewGrammar(List<Production> _grammarProduction, string _startSymbol, LinearType _linearType);
        List<string> CalculateGrammar(int _loopCount);
        Boolean CheckWord(string _word);
    }
}
