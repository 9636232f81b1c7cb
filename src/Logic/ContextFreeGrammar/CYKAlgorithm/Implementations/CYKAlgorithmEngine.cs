/*
 * Decides with the CYK table whether a grammar generates a word. After blanks are stripped,
 * algorithm3DArray[t][i] collects the left-hand nonterminal names that derive the substring of
 * length t+1 starting at character i. Row 0 comes from productions whose first right-side
 * description equals the character. Each later row joins pairs of shorter cells through two-symbol
 * productions.
 */
using FormalLanguages.Logic.ContextFreeGrammar.CYKAlgorithm.Interfaces;
using FormalLanguages.Logic.ContextFreeGrammar.Grammar.Interfaces;
using System.Collections.Generic;
using System.Linq;
using FormalLanguages.ExtensionMethods;

namespace FormalLanguages.Logic.ContextFreeGrammar.CYKAlgorithm.Implementations
{
    public class CYKAlgorithmEngine : ICYKAlgorithmEngine
    {
        public bool DoesWordBelongsToGrammar(string _word, IContextFreeGrammar _grammar)
        {
            // A production flagged as start is required; if there is none, the member access on
            // the null result throws.
            var startProduction = _grammar.ProductionList.FirstOrDefault(x => x.IsStartProduction).LeftNotTerminalSymbol.NotTerminalSymbol;
            _word = _word.ExceptBlanks();
            int wordLength = _word.Length;

            var dividedWord = _word.ToCharArray();

            // Row t has wordLength - t cells, because that many substrings of length t+1 fit in
            // the word; for "abc" the rows hold 3, 2 and 1 cells.
            int columnLong = wordLength;
            var algorithm3DArray = new List<List<List<string>>>();

            //First loop in CYK-algorithm, works for any unit in Fi,k
            for (int t = 0; t < wordLength; t++)
            {
                algorithm3DArray.Add(new List<List<string>>());

                //Separate loop for first unit F1,k
                if (t == 0)
                {
                    for (int z = 0; z < wordLength; z++)
                    {
                        var foundOutProductionForUnitFirst = _grammar.ProductionList.Where(x => x.RightSideOfProduction.FirstOrDefault().Description == dividedWord[z].ToString()).Select(y => y.LeftNotTerminalSymbol.NotTerminalSymbol).ToList();
                        algorithm3DArray[t].Add(new List<string>());
                        foundOutProductionForUnitFirst.ForEach(x =>
                        {
                            algorithm3DArray[t][z].Add(x);
                        });
                    }
                }
                //Every other loop in CYK-algorithm, Fi,k
                else
                {
                    int column = t;
                    //Loop responsible for the horizontal movement in the CYK algorithm
                    for (int i = 0; i < columnLong; i++)
                    {
                        var notTerminalWords = new List<string>();
                        //Loop responisble for vertical movement in the CYK algorithm
                        for (int k = 0; k < column; k++)
                        {
                            // Splits the span at k: cell [k][i] covers the first k+1 characters
                            // and cell [t-1-k][i+1+k] covers the remaining t-k. For example, t=2
                            // and k=0 pairs [0][i] with [1][i+1]. Every combination of the two
                            // cells' names is formed, and duplicate pairs are dropped.
                            var foundOutDistinctList = algorithm3DArray[k][i].SelectMany(w => algorithm3DArray[t - 1 - k][i + 1 + k], (n, a) =>
                            new
                            {
                                n,
                                a
                            }).Distinct().ToList();

                            foundOutDistinctList.ForEach(x =>
                            {
                                // Each paired name is cut to its first character before it is
                                // compared with the two right-side descriptions.
                                var foundOutProductionForUnit = _grammar.ProductionList.Where(y => y.RightSideOfProduction.Count() == 2 && y.RightSideOfProduction[0].Description == x.n.FirstOrDefault().ToString()
                                && y.RightSideOfProduction[1].Description == x.a.FirstOrDefault().ToString()).Select(z => z.LeftNotTerminalSymbol.NotTerminalSymbol).ToList();
                                foundOutProductionForUnit.ForEach(a =>
                                {
                                    if (!notTerminalWords.Contains(a))
                                    {
                                        notTerminalWords.Add(a);
                                    }
                                });
                            });
                        }
                        // Cells are appended in order of i, so the list index matches the start
                        // position of the substring.
                        algorithm3DArray[t].Add(new List<string>());
                        algorithm3DArray[t][i].AddRange(notTerminalWords);
                    }
                }
                columnLong--;
            }
            // An empty word returns false before the table is indexed; otherwise [wordLength-1][0]
            // is the cell for the whole word.
            if (wordLength > 0 && algorithm3DArray[wordLength - 1][0].Contains(startProduction))
            {
                return true;
            }
            return false;
        }
    }
}
