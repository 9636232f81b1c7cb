/*
 * Builds a regular grammar from production pairs, then generates random words from it or checks
 * whether a word can be derived. CreateNewGrammar fills the grammar field that the other public
 * methods read; until it runs, generation returns an empty list and checking throws. Generation
 * walks forward from a start production. Checking walks backward from a terminating production
 * that matches the word's last character, one character per step, until it reaches a start
 * production at the first character.
 */
using FormalLanguages.Factories;
using FormalLanguages.ExtensionMethods;
using FormalLanguages.Logic.RegularGrammar.Grammar.Interfaces;
using FormalLanguages.Logic.RegularGrammar.GrammarEngine.Interfaces;
using FormalLanguages.Logic.RegularGrammar.GrammarProduction.Production.Interfaces;
using FormalLanguages.Logic.RegularGrammar.Enums;
using FormalLanguages.Model;
using System;
using System.Collections.Generic;
using System.Linq;

namespace FormalLanguages.Logic.RegularGrammar.GrammarEngine.Implementations
{
    public class RegularGrammarEngine : IRegularGrammarEngine
    {
        Random random = new Random();
        /// <summary>
        /// Left-side nonterminals passed while checking a word, cleared at the start of every
        /// CheckWord call.
        /// </summary>
        List<string> notTerminalSymbolsForCheckWord = new List<string>();
        IRegularGrammarFactory regularGrammarFactory;
        IRegularGrammar grammar;
        //A derivation longer than this is taken as one that never ends
        private const int maxDerivationSteps = 1000;

        public RegularGrammarEngine(IRegularGrammarFactory _regularGrammarFactory)
        {
            regularGrammarFactory = _regularGrammarFactory;
        }

        public void CreateNewGrammar(List<Production> _grammarProduction, string _startSymbol, LinearType _linearType)
        {
            grammar = regularGrammarFactory.CreateNewGrammar();
            // The type is set before any production is added because AddNewProduction hands it to
            // each production for parsing.
            grammar.SetGrammarLinearType(_linearType);
            _grammarProduction.ForEach(x => grammar.AddNewProduction(x.LeftSide, x.RightSide, _startSymbol));
            // Throws when no production has the start symbol on its left side, since both
            // generation and checking begin from such a production.
            if (grammar.ProductionList.Where(x => x.IsFirstProduction).Count() == 0)
            {
                throw new Exception("Źle zdefiniowany symbol startowy");
            }
        }

        public void PrepareGrammar()
        {

        }

        /// <summary>
        /// Extends _word by one production per call and recurses until it reaches a terminating
        /// production. The candidates are productions whose left nonterminal equals the current
        /// right nonterminal, excluding start productions. Example, right-linear, with 0 S-&gt;aA,
        /// 1 A-&gt;bA, 2 A-&gt;c: from "a", picking 1 gives "ab", then picking 2 gives "abc" and
        /// the recursion stops.
        /// </summary>
        private void GenerateGrammar(ref string _word, IRegProduction _production, LinearType _linearType, int _derivationStep = 0)
        {

            if (_production.IsLastProduction == false)
            {
                if (_derivationStep == maxDerivationSteps)
                {
                    throw new Exception("Wyprowadzenie słowa jest zbyt długie lub się nie kończy");
                }
                List<IRegProduction> possibleStepList = grammar.ProductionList.Where(x => x.LeftSideOfGrammar.NotTerminalSymbol == _production.RightSideOfGrammar.NotTerminalSymbol && x.IsFirstProduction == false).ToList();
                // No production continues from this nonterminal, so the word is finished with a
                // terminating production for it or, failing that, the grammar's first terminating
                // production.
                if (possibleStepList.Count() == 0)
                {
                    IRegProduction lastProduction = grammar.ProductionList.FirstOrDefault(x => x.IsLastProduction && x.LeftSideOfGrammar.NotTerminalSymbol == _production.RightSideOfGrammar.NotTerminalSymbol) ?? grammar.ProductionList.FirstOrDefault(x => x.IsLastProduction);
                    if (_linearType == LinearType.Right)
                    {
                        _word += lastProduction.TerminalSymbol.TerminalSymbol;
                    }
                    else if (_linearType == LinearType.Left)
                    {
                        _word = _word.Insert(0, lastProduction.TerminalSymbol.TerminalSymbol);
                    }
                }
                else
                {
                    List<int> randomStepId = new List<int>();
                    possibleStepList.ForEach(x => randomStepId.Add(x.ID));
                    int randomStepIdex = randomStepId[random.Next(0, randomStepId.Count())];
                    IRegProduction randomStep = grammar.ProductionList.FirstOrDefault(x => x.ID == randomStepIdex);
                    if (_linearType == LinearType.Right)
                    {
                        _word += randomStep.TerminalSymbol.TerminalSymbol;
                    }
                    else if (_linearType == LinearType.Left)
                    {
                        _word = _word.Insert(0, randomStep.TerminalSymbol.TerminalSymbol);
                    }
                    GenerateGrammar(ref _word, randomStep, _linearType, _derivationStep + 1);
                }
            }
        }

        /// <summary>
        /// Produces _loopCount independent random words. Returns an empty list when no grammar has
        /// been built or when the count is zero or negative.
        /// </summary>
        public List<string> CalculateGrammar(int _loopCount)
        {
            List<string> generatedWords = new List<string>();
            if (grammar != null)
            {
                for (int i = 0; i < _loopCount; i++)
                {
                    string word = "";
                    // If the start production is itself terminating, GenerateGrammar adds nothing
                    // and the word is just that production's terminal.
                    IRegProduction startProduction = grammar.ProductionList.First(x => x.IsFirstProduction);
                    if (grammar.GrammarLinearType == LinearType.Right)
                    {
                        word += startProduction.TerminalSymbol.TerminalSymbol;
                    }
                    else if (grammar.GrammarLinearType == LinearType.Left)
                    {
                        word = word.Insert(0, startProduction.TerminalSymbol.TerminalSymbol);
                    }
                    GenerateGrammar(ref word, startProduction, grammar.GrammarLinearType);
                    generatedWords.Add(word);
                }
            }
            return generatedWords;
        }

        /// <summary>
        /// Steps back one character per call. It takes the first production whose right nonterminal
        /// equals the current left nonterminal, whose terminal equals the preceding character and
        /// whose ID is not greater than the current ID, and it never backtracks. Because terminals
        /// are compared with a single character, only one-character terminals can match. Example:
        /// for "abc" it goes from A-&gt;c at index 2 to A-&gt;bA via 'b', then to S-&gt;aA via 'a'
        /// at index 0, and returns true.
        /// </summary>
        private bool CheckWordLeftRightLinearGrammar(IRegProduction _production, char[] _wordToCheck, int _wordToCheckIndex)
        {
            bool checkResult = false;
            if (_wordToCheckIndex == 0)
            {
                return _production.IsFirstProduction;
            }
            IRegProduction prevProduction = grammar.ProductionList.FirstOrDefault(x => x.RightSideOfGrammar.NotTerminalSymbol == _production.LeftSideOfGrammar.NotTerminalSymbol && x.TerminalSymbol.TerminalSymbol == _wordToCheck[_wordToCheckIndex - 1].ToString() && (x.ID <= _production.ID));
            if (prevProduction != null)
            {
                _wordToCheckIndex = _wordToCheckIndex - 1;
                notTerminalSymbolsForCheckWord.Add(prevProduction.LeftSideOfGrammar.NotTerminalSymbol);
                if (prevProduction.IsFirstProduction && _wordToCheckIndex == 0)
                {
                    checkResult = true;
                }
                else
                {
                    checkResult = CheckWordLeftRightLinearGrammar(prevProduction, _wordToCheck, _wordToCheckIndex);
                }

            }
            else
            {
                checkResult = false;
            }
            return checkResult;
        }

        /// <summary>
        /// A missing grammar and an empty word both land in the branch that throws. Any other word
        /// that cannot be traced back to a start production returns false.
        /// </summary>
        public bool CheckWord(string _word)
        {
            notTerminalSymbolsForCheckWord.Clear();
            bool wordCorrect = false;
            if (grammar != null && _word.Length > 0)
            {
                _word = _word.ExceptBlanks();
                char[] wordToCheck = _word.ToCharArray();
                // Counts the distinct left-side nonterminals among productions numbered up to the
                // first terminating one, and rejects words shorter than that count minus one. With
                // 0 S->aA, 1 A->bA, 2 A->c the count is 2, so every non-empty word passes. First
                // throws if the grammar has no terminating production.
                int finalProductionCount = grammar.ProductionList.Where(x => x.ID <= grammar.ProductionList.First(y => y.IsLastProduction).ID)
                    .Select(y => y.LeftSideOfGrammar.NotTerminalSymbol).Distinct().ToList().Count();
                if (wordToCheck.Count() < finalProductionCount - 1)
                {
                    wordCorrect = false;
                }
                else
                {
                    int wordToCheckIndex = wordToCheck.Length - 1;
                    switch (grammar.GrammarLinearType)
                    {
                        case LinearType.Left:
                            // Left-linear words are reversed so that the same backward walk used
                            // for right-linear grammars applies to them.
                            wordToCheck = wordToCheck.Reverse().ToArray();
                            break;
                        case LinearType.Right:
                            break;
                        default:
                            break;
                    }
                    // The walk starts from the first terminating production whose terminal equals
                    // the word's last character. If none matches, the word is rejected.
                    IRegProduction lastProduction = grammar.ProductionList.FirstOrDefault(x => x.IsLastProduction && x.TerminalSymbol.TerminalSymbol == wordToCheck.Last().ToString());
                    if (lastProduction != null)
                    {
                        notTerminalSymbolsForCheckWord.Add(lastProduction.LeftSideOfGrammar.NotTerminalSymbol);
                        wordCorrect = CheckWordLeftRightLinearGrammar(lastProduction, wordToCheck, wordToCheckIndex);
                    }
                    else
                    {
                        wordCorrect = false;
                    }
                }
            }
            else
            {
                throw new Exception("Brak gramatyki");
            }
            return wordCorrect;
        }
    }
}
