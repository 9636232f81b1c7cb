/*
 * Builds and runs one context-free grammar at a time. The grammar is kept in the grammar field,
 * and each of CreateNewGrammar, CreateGrammarProductions and PrepareGrammar replaces it, so one of
 * them must run before AddNewProduction, CalculateGrammar or DoesWordBelongsToGrammar.
 * CalculateGrammar starts each word from a randomly chosen start production, and GenerateGrammar
 * then keeps expanding the leftmost non-terminal, picking among that symbol's productions with the
 * single shared Random. Membership tests go to the CYK engine together with the current grammar.
 */
using FormalLanguages.ExtensionMethods;
using FormalLanguages.Factories;
using FormalLanguages.Logic.ContextFreeGrammar.CYKAlgorithm.Implementations;
using FormalLanguages.Logic.ContextFreeGrammar.CYKAlgorithm.Interfaces;
using FormalLanguages.Logic.ContextFreeGrammar.Grammar.Interfaces;
using FormalLanguages.Logic.ContextFreeGrammar.GrammarEngine.Interfaces;
using FormalLanguages.Logic.ContextFreeGrammar.GrammarProduction.NotTerminalSymbols.Interfaces;
using FormalLanguages.Logic.ContextFreeGrammar.GrammarProduction.Production.Interfaces;
using FormalLanguages.Logic.ContextFreeGrammar.GrammarProduction.ProductionSymbol.Implementations;
using FormalLanguages.Logic.ContextFreeGrammar.GrammarProduction.ProductionSymbol.Interfaces;
using FormalLanguages.Logic.ContextFreeGrammar.GrammarProduction.TerminalSymbols.Interfaces;
using FormalLanguages.Model;
using System;
using System.Collections.Generic;
using System.Linq;

namespace FormalLanguages.Logic.ContextFreeGrammar.GrammarEngine.Implementations
{
	public class ContextFreeGrammarEngine : IContextFreeGrammarEngine
	{
		private IContextFreeGrammarFactory contextFreeGrammarFactory;
		private IContextFreeGrammar grammar;
		private ICYKAlgorithmEngine cykAlgorithmEngine;

		Random random = new Random();
		//A derivation longer than this is taken as one that never ends
		private const int maxDerivationSteps = 1000;
		//A word whose derivation passes that bound is derived anew at most this many times in one call
		private const int maxDerivationRetries = 10;
		private const string tooLongDerivationError = "Wyprowadzenie słowa jest zbyt długie lub się nie kończy";
		public ContextFreeGrammarEngine(IContextFreeGrammarFactory _contextFreeGrammarFactory, ICYKAlgorithmEngine _cykAlgorithmEngine)
		{
			contextFreeGrammarFactory = _contextFreeGrammarFactory;
			cykAlgorithmEngine = _cykAlgorithmEngine;
		}

		public void CreateNewGrammar()
		{
			grammar = contextFreeGrammarFactory.CreateContextFreeGrammar();
		}

		public void AddNewProduction(string _leftSide, List<ISymbol> _rightSymbols, string _startWord)
		{
			grammar.AddNewProduction(_leftSide, _rightSymbols, _startWord);
		}

		public void CreateGrammarProductions(List<FormalLanguages.Model.Production> _production, string _startSymbol)
		{
			grammar = contextFreeGrammarFactory.CreateContextFreeGrammar();
			if (_startSymbol != "" && _production.Count() > 0)
			{
				_production.ForEach(x => 
				{
					List<ISymbol> rightSideProduction = new List<ISymbol>();
					// Each character of the right side becomes one symbol. A character passing
					// IsLower becomes a terminal, one passing IsUpper a non-terminal, and any
					// other keeps the new symbol's default type.
					x.RightSide.ToList().ForEach(y =>
					{
						ISymbol rightSideSymbol = contextFreeGrammarFactory.CreateNewSymbol();
						if (y.ToString().IsLower())
						{
							rightSideSymbol.SetSymbol(y, Logic.ContextFreeGrammar.Enums.SymbolType.Terminal);
						}
						else if (y.ToString().IsUpper())
						{
							rightSideSymbol.SetSymbol(y, Logic.ContextFreeGrammar.Enums.SymbolType.NotTerminal);
						}
						rightSideProduction.Add(rightSideSymbol);
					});
					// The production is flagged as a start production when its left side equals
					// _startSymbol.
					AddNewProduction(x.LeftSide, rightSideProduction, _startSymbol);
				});
				// At least one production must have the start symbol on its left, or no word could
				// begin.
				if(grammar.ProductionList.Where(x => x.IsStartProduction).Count() == 0)
				{
					throw new Exception("Źle zdefiniowany symbol startowy");
				}
			}
			else
			{
				throw new Exception("Brak symbolu startowego");
			}
		}

		/// <summary>
		/// Loads a fixed sample grammar whose start word is "@", which the string overload of
		/// SetProduction uses. A leftmost derivation such as @ → A@ → a@ → aCD → acD → acAB → acaB
		/// → acab shows that every word is a run of a, b and c ending in "cab".
		/// </summary>
		public void PrepareGrammar()
		{
			grammar = contextFreeGrammarFactory.CreateContextFreeGrammar();
			grammar.AddNewProduction("@", "A@");
			grammar.AddNewProduction("@", "B@");
			grammar.AddNewProduction("@", "C@");
			grammar.AddNewProduction("@", "CD");
			grammar.AddNewProduction("A", "a");
			grammar.AddNewProduction("B", "b");
			grammar.AddNewProduction("C", "c");
			grammar.AddNewProduction("D", "AB");
		}

		/// <summary>
		/// Each call rewrites the first non-terminal with one of its productions, chosen uniformly,
		/// then recurses with the step count one higher until none remain. Because the check throws
		/// at maxDerivationSteps, at most 1000 rewrites happen, over 1001 nested calls.
		/// </summary>
		private void GenerateGrammar(ref IResult _result, int _derivationStep = 0)
		{
			if (_result.ContainsNotTerminalSymbols())
			{
				if (_derivationStep == maxDerivationSteps)
				{
					throw new Exception(tooLongDerivationError);
				}
				ISymbol notTerminalSymbol = _result.GetFirstNotTerminalSymbol();

				List<int> productionsList = grammar.ProductionList.Where(x => x.LeftNotTerminalSymbol.NotTerminalSymbol == notTerminalSymbol.Description).Select(y => y.ID).ToList();

				// A non-terminal that is not the left side of any production ends the whole
				// derivation with an exception.
				if (productionsList.Count() == 0)
				{
					throw new Exception("Brak produkcji dla symbolu " + notTerminalSymbol.Description);
				}
				int randomId = random.Next(0, productionsList.Count());
				
				// IDs come from an increasing counter as productions are added, so this lookup
				// returns the chosen production.
				var selectedProduction = grammar.ProductionList.FirstOrDefault(x => x.ID == productionsList[randomId]);
				_result.ReplaceNotTerminalSymbolByProduction(notTerminalSymbol, selectedProduction);

				GenerateGrammar(ref _result, _derivationStep + 1);
			}
		}
		/// <summary>
		/// Builds _loopCount words. derivationRetries lives outside the loop, so the ten retries
		/// are shared by the whole call. A too-long derivation is redone in the same slot (i-- then
		/// continue) while retries remain. The eleventh such failure fails the catch filter, ends
		/// the call and drops the words already built. Other exceptions pass straight through.
		/// </summary>
		public List<IResult> CalculateGrammar(int _loopCount)
		{
			var results = new List<IResult>();

			if (grammar != null)
			{
				int derivationRetries = 0;
				for (int i = 0; i < _loopCount; i++)
				{
					var result = contextFreeGrammarFactory.CreateNewResult();
					var selectedProductions = grammar.ProductionList.Where(y => y.IsStartProduction).Select(x => x.ID).ToList();
					// Random.Next(0, n) returns 0 to n - 1, an index into the start production
					// IDs.
					int randomStartId = random.Next(0, selectedProductions.Count());
					
					IContextFreeProduction currentProduction = grammar.ProductionList.FirstOrDefault(x => x.ID == selectedProductions[randomStartId]);
					
					result.AddNewSymbolList(currentProduction.RightSideOfProduction);

					try
					{
						GenerateGrammar(ref result);
					}
					catch (Exception ex) when (ex.Message == tooLongDerivationError && derivationRetries < maxDerivationRetries)
					{
						derivationRetries++;
						i--;
						continue;
					}

					results.Add(result);
				}
			}
			else
			{
				throw new Exception("Wprowadź gramatyke!");
			}
			return results;
		}

		public bool DoesWordBelongsToGrammar(string _word)
		{
			if(grammar!= null)
			{
				return cykAlgorithmEngine.DoesWordBelongsToGrammar(_word, grammar);
			}
			else
			{
				throw new Exception("Brak zdefiniowanej gramatyki");
			}
		}
	}
}
