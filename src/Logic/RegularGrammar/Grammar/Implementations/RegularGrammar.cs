/*
 * Keeps a grammar's productions in the order they are added, building each one through the factory
 * and numbering them 0, 1, 2 and so on. The linear type must be set before AddNewProduction is
 * called. Each production is parsed against the type in force when it is added, and it is not
 * reparsed if the type changes later.
 */
using FormalLanguages.Factories;
using FormalLanguages.Logic.RegularGrammar.Grammar.Interfaces;
using FormalLanguages.Logic.RegularGrammar.GrammarProduction.Production.Interfaces;
using FormalLanguages.Logic.RegularGrammar.Enums;
using System.Collections.Generic;

namespace FormalLanguages.Logic.RegularGrammar.Grammar.Implementations
{
    public class RegularGrammar : IRegularGrammar
    {
        IRegularGrammarFactory regularGrammarFactory;
        /// <summary>
        /// The next ID to hand out. The engine looks productions up by ID and compares IDs to
        /// decide how they are ordered while checking words.
        /// </summary>
        int productionCount = 0;
        List<IRegProduction> productionList = new List<IRegProduction>();
        LinearType grammarLinearType = LinearType.None;

        public RegularGrammar(IRegularGrammarFactory _regularGrammarFactory)
        {
            regularGrammarFactory = _regularGrammarFactory;
        }

        public List<IRegProduction> ProductionList
        {
            get { return productionList; }
            set { productionList = value; }
        }

        public LinearType GrammarLinearType
        {
            get
            {
                return grammarLinearType;
            }

            set
            {
                grammarLinearType = value;
            }
        }

        public void SetGrammarLinearType(LinearType _grammarLinearType)
        {
            grammarLinearType = _grammarLinearType;
        }


        public void AddNewProduction(string _leftSideOfGrammar, string _rightSideOfGrammar, string _startSymbol)
        {
            IRegProduction newProduction = regularGrammarFactory.CreateNewRegProduction();
            newProduction.ID = productionCount;
            productionCount++;
            newProduction.SetProduction(_leftSideOfGrammar, _rightSideOfGrammar, grammarLinearType, _startSymbol);
            productionList.Add(newProduction);
        }
    }
}
