using FormalLanguages.Logic.ContextFreeGrammar.Enums;
using FormalLanguages.Logic.ContextFreeGrammar.GrammarEngine.Interfaces;
using FormalLanguages.Logic.ContextFreeGrammar.GrammarProduction.ProductionSymbol.Interfaces;
using System.Linq;

namespace FormalLanguages.ExtensionMethods
{
    public static class ContextFreeExtensionMethods
    {
        /// <summary>
        /// Checks if the given result contains not-terminal symbols
        /// </summary>
        /// <param name="r">The given result</param>
        /// <returns>True or False</returns>
        public static bool ContainsNotTerminalSymbols(this IResult r)
        {
            // A null entry in ProductionResult throws here when its Type is read. An empty result
            // gives false.
            if (r.ProductionResult.FirstOrDefault(x => x.Type == SymbolType.NotTerminal) != null)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Gets the first not-terminal symbol from a given result
        /// </summary>
        /// <param name="r">The given result</param>
        /// <returns>ISymbol object</returns>
        public static ISymbol GetFirstNotTerminalSymbol(this IResult r)
        {
            // Returns null when the result is empty or holds only terminal symbols, so callers
            // need a null check or a prior ContainsNotTerminalSymbols call.
            return r.ProductionResult.FirstOrDefault(x => x.Type == SymbolType.NotTerminal);
        }
    }
}
