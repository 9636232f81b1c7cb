/*
 * Declares four named values that distinguish kinds of tab.
 */
namespace FormalLanguages.Logic.Enums
{
    public enum TabType
    {
        /// <summary>
        /// Listed first, so this is zero and the enum's default value.
        /// </summary>
        Wang, 
        RegularGrammar,
        ContextFreeGrammar,
        Home
    }
}
