/*
 * Takes grammar text and a start word, reporting success, and returns results for a given loop
 * count.
 */
using FormalLanguages.Logic.ContextFreeGrammar.GrammarEngine.Interfaces;
using System.Collections.Generic;

namespace FormalLanguages.Logic.ContextFreeGrammar.BNFNotation.StringParser.Interfaces
{
    public interface IBNFStringParser
    {
        bool PrepareLinesFromString(string _words, string _startWord);
        List<IResult> CalculateGrammar(int _loopCounter);
    }
}
