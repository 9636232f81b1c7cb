using FormalLanguages.Factories;
using FormalLanguages.Logic.ContextFreeGrammar.GrammarProduction.Production.Interfaces;
using FormalLanguages.Logic.ContextFreeGrammar.GrammarProduction.ProductionSymbol.Interfaces;
using System.Collections.Generic;

namespace FormalLanguages.Logic.ContextFreeGrammar.Grammar.Implementations
{
    public class ContextFreeGrammar : Interfaces.IContextFreeGrammar
    {
        /// <summary>
        /// Next production ID. It starts at 0, goes up by one on every add, and is never reset,
        /// even if ProductionList is replaced.
        /// </summary>
        private int productionCount = 0;
        private List<IContextFreeProduction> productionList = new List<IContextFreeProduction>();
        private IContextFreeGrammarFactory contextFreeGrammarFactory;
        public ContextFreeGrammar(IContextFreeGrammarFactory _contextFreeGrammarFactory)
        {
            contextFreeGrammarFactory = _contextFreeGrammarFactory;
        }
        //gramatyka bezkontekstowa to czwórka([V], [Σ], [P], [S]) gdzie:
        // 1 - [V] to skończony i niepusty zbiór zmiennych (symboli niezakończonych)

        // 2 -[Σ] to skończony zbiór symboli zakończonych (terminali)

        // 3 -[P] to skończony zbiór reguł produkcji - Produkcją nazywa się parę(V, (V∪Σ)*)gdzie V jest zmienną(symbolem niezakonczonym) z [V], a V∪Σ jest dowolnym łańcuchem zmiennych i terminali

        // 4 - [S] to symbol startowy, z którego wszystkie łańcuchy są generowane. (S ∈ V)

        public List<IContextFreeProduction> ProductionList { get => productionList; set => productionList = value; }

        public void AddNewProduction(string _leftSideOfGrammar, string _rightSideOfGrammar)
        {
            IContextFreeProduction production = contextFreeGrammarFactory.CreateNewContextFreeProduction();
            // The ID is taken before SetProduction runs. If that call throws, the counter has
            // still advanced and nothing is added, so that ID is skipped.
            production.ID = productionCount;
            productionCount++;
            production.SetProduction(_leftSideOfGrammar, _rightSideOfGrammar);
            productionList.Add(production);
        }
        /// <summary>
        /// Same numbering as the string overload, so IDs from both overloads share one sequence in
        /// insertion order.
        /// </summary>
        public void AddNewProduction(string _leftSideOfGrammar, List<ISymbol> _rightSideOfGrammar, string _startWord)
        {
            IContextFreeProduction production = contextFreeGrammarFactory.CreateNewContextFreeProduction();
            production.ID = productionCount;
            productionCount++;
            production.SetProduction(_leftSideOfGrammar, _rightSideOfGrammar, _startWord);
            productionList.Add(production);
        }
    }
}
