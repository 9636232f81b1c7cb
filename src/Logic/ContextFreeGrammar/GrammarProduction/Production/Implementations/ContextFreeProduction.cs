/*
 * Stores one production: a left non-terminal, the right side as a symbol list plus a display
 * string, an ID set by the grammar, and a start flag. SetProduction either splits a plain string
 * into symbols whose types Symbol infers, using "@" as the start word, or takes a ready symbol
 * list with a caller-given start word. In both cases SetLeftSideOfGrammar sets the start flag.
 */
using FormalLanguages.ExtensionMethods;
using FormalLanguages.Factories;
using FormalLanguages.Logic.ContextFreeGrammar.GrammarProduction.NotTerminalSymbols.Interfaces;
using FormalLanguages.Logic.ContextFreeGrammar.GrammarProduction.Production.Interfaces;
using FormalLanguages.Logic.ContextFreeGrammar.GrammarProduction.ProductionSymbol.Interfaces;
using System.Collections.Generic;
using System.Linq;

namespace FormalLanguages.Logic.ContextFreeGrammar.GrammarProduction.Production.Implementations
{
    public class ContextFreeProduction : IContextFreeProduction
    {
        private IContextFreeGrammarFactory contextFreeGrammarFactory;

        private IContextFreeNotTerminalSymbol leftNotTerminalSymbol;
        private string rightSideOfProductionDescription;

        private List<ISymbol> rightProductionSide = new List<ISymbol>();

        private int id = 0;
        private bool isLastProduction = false;
        private bool isStartProduction = false;

        public ContextFreeProduction(IContextFreeGrammarFactory _contextFreeGrammarFactory)
        {
            contextFreeGrammarFactory = _contextFreeGrammarFactory;
        }
        public IContextFreeNotTerminalSymbol LeftNotTerminalSymbol { get => leftNotTerminalSymbol; set => leftNotTerminalSymbol = value; }

        public List<ISymbol> RightSideOfProduction { get => rightProductionSide; set => rightProductionSide = value; }

        /// <summary>
        /// Reads leftNotTerminalSymbol, so SetProduction must have run first; D with right side AB
        /// gives "D  =&gt;  AB".
        /// </summary>
        public string Description
		{
            get
			{
                string description = "";
                description += leftNotTerminalSymbol.NotTerminalSymbol;
                description += "  =>  ";
                description += RightSideOfProductionDescription;
                return description;
            }
		}

        private string RightSideOfProductionDescription { get => rightSideOfProductionDescription; set => rightSideOfProductionDescription = value; }
        public int ID
		{
			get
			{
				return id;
			}
			set
			{
				id = value;
			}
		}
		public bool IsLastProduction
		{
			get
			{
				return isLastProduction;
			}
			set
			{
				isLastProduction = value;
			}
		}

		public bool IsStartProduction
		{
			get
			{
				return isStartProduction;
			}
			set
			{
				isStartProduction = value;
			}
		}

		public void SetProduction(string _leftSideOfGrammar, string _rightSideOfGrammar)
        {
            // With this overload only productions whose left side is "@" become start productions.
            SetLeftSideOfGrammar(_leftSideOfGrammar, "@");
            SetRightSideOfGrammar(_rightSideOfGrammar);
        }
        public void SetProduction(string _leftSideOfGrammar, List<ISymbol> _rightSideOfGrammar, string _startWord)
        {
            SetLeftSideOfGrammar(_leftSideOfGrammar, _startWord);
            rightProductionSide.AddRange(_rightSideOfGrammar);
            // For example, symbols a and B give the description "aB".
            RightSideOfProductionDescription = string.Concat(_rightSideOfGrammar.Select(x => x.Description));
        }
        private void SetLeftSideOfGrammar(string _leftSideOfGrammar, string _startWord)
        {
            leftNotTerminalSymbol = contextFreeGrammarFactory.CreateContextFreeNotTerminalSymbol();

            // The comparison is exact and case-sensitive; a mismatch leaves the flag unchanged.
            if (_leftSideOfGrammar == _startWord)
            {
                IsStartProduction = true;
            }
            leftNotTerminalSymbol.SetNotTerminalSymbol(_leftSideOfGrammar);
        }

        private void SetRightSideOfGrammar(string _rightSideOfGrammar)
        {
            RightSideOfProductionDescription = _rightSideOfGrammar;
            // Each character becomes its own symbol, so "A@" yields A and @.
            _rightSideOfGrammar.ToList().ForEach(x => 
            {
                ISymbol rightSymbol = contextFreeGrammarFactory.CreateNewSymbol();
                rightSymbol.SetSymbol(x);
                rightProductionSide.Add(rightSymbol);
            });
        }


    }
}
