/*
 * Holds the sentential form of one derivation as a list of symbols, rewritten in place by
 * ReplaceNotTerminalSymbolByProduction. Results joins the symbol descriptions into a string and is
 * rebuilt on every read.
 */
using FormalLanguages.Logic.ContextFreeGrammar.GrammarEngine.Interfaces;
using FormalLanguages.Logic.ContextFreeGrammar.GrammarProduction.NotTerminalSymbols.Interfaces;
using FormalLanguages.Logic.ContextFreeGrammar.GrammarProduction.Production.Interfaces;
using FormalLanguages.Logic.ContextFreeGrammar.GrammarProduction.ProductionSymbol.Interfaces;
using System;
using System.Collections.Generic;

namespace FormalLanguages.Logic.ContextFreeGrammar.GrammarEngine.Implementations
{
    public class Result : IResult
    {
		private List<ISymbol> productionResult = new List<ISymbol>();
		private string results = "";
		public Result()
		{

		}

		public void AddNewSymbol(ISymbol _symbol)
		{
			productionResult.Add(_symbol);
		}
		public void AddNewSymbolList(List<ISymbol> _symbols)
		{
			productionResult.AddRange(_symbols);
		}

		public List<ISymbol> ProductionResult { get => productionResult; set => productionResult = value; }

		private void RefreshResult()
		{
			results = "";
			productionResult.ForEach(x=> 
			{
				results += x.Description;
			});
		}

		public string Results
		{
			get
			{
				RefreshResult();
				return results;
			}
		}

		/// <summary>
		/// IndexOf and Remove both act on the first element equal to _symbol, so the right side
		/// lands where that symbol stood. For example, replacing @ in [a, @] with C D gives [a, C,
		/// D]. The production's own symbol objects are inserted.
		/// </summary>
		public void ReplaceNotTerminalSymbolByProduction(ISymbol _symbol, IContextFreeProduction _production)
		{
			int indexOfSymbol = productionResult.IndexOf(_symbol);
			productionResult.Remove(_symbol);
			productionResult.InsertRange(indexOfSymbol,_production.RightSideOfProduction);
			RefreshResult();
		}
	}
}
