/*
 * Declares a check of whether a word belongs to a given context-free grammar.
 */
using FormalLanguages.Logic.ContextFreeGrammar.Grammar.Interfaces;

namespace FormalLanguages.Logic.ContextFreeGrammar.CYKAlgorithm.Interfaces
{
    public interface ICYKAlgorithmEngine
    {
        bool DoesWordBelongsToGrammar(string _word, IContextFreeGrammar _grammar);
    }
}
