/*
 * Lists four context-free grammar modes: BNF and formal, each with a help variant.
 */
using System.Runtime.CompilerServices;

namespace FormalLanguages.ViewModels
{
    public enum FreeCGrammarContext
    {
        BNFGrammar,
        BNFHelp,
        FormalGrammar,
        FormalHelp
    }
}
