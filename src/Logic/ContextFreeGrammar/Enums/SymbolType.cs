/*
 * Marks a grammar symbol as terminal or non-terminal.
 */
namespace FormalLanguages.Logic.ContextFreeGrammar.Enums
{
    public enum SymbolType
    {
        Terminal,
        NotTerminal
    }
}
