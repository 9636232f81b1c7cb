using FormalLanguages.Factories;
using FormalLanguages.Logic.ContextFreeGrammar.BNFNotation.StringParser.Interfaces;
using FormalLanguages.Logic.ContextFreeGrammar.Enums;
using FormalLanguages.Logic.ContextFreeGrammar.GrammarEngine.Interfaces;
using FormalLanguages.Logic.ContextFreeGrammar.GrammarProduction.ProductionSymbol.Interfaces;
using FormalLanguages.ExtensionMethods;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;

namespace FormalLanguages.Logic.ContextFreeGrammar.BNFNotation.StringParser.Implementations
{
    public class BNFStringParser : IBNFStringParser
    {
        private IContextFreeGrammarFactory contextFreeFactory;
        private IContextFreeGrammarEngine contextFreeGrammarEngine;

        public BNFStringParser(IContextFreeGrammarFactory _contextFreeFactory, IContextFreeGrammarEngine _contextFreeGrammarEngine)
        {
            this.contextFreeFactory = _contextFreeFactory;
            this.contextFreeGrammarEngine = _contextFreeGrammarEngine;
        }

        public bool PrepareLinesFromString(string _words, string _startWord)
        {
            //Filtering new list of lines, fill the lines from TextEditor, removing special characters and white spaces
            List<string> linesToPrepare = new List<string>();
            // Rules are separated by ';'. Empty pieces, such as the text after a final ';', are
            // skipped.
            _words.Split(';').ToList().ForEach(x =>
            {
                var results = x;
                results = Regex.Replace(results, @"\t|\n|\r", "");
                results = results.ExceptBlanks();
                if (results.Length > 0)
                {
                    linesToPrepare.Add(results);
                }
            });

            //Builds the grammar structure from the prepared BNF lines
            return PrepareGrammarStructure(linesToPrepare, _startWord);
        }

        public List<IResult> CalculateGrammar(int _loopCounter)
        {
            //Gets the calculation results from grammar engine, only calculation, without creating grammar structure
            return contextFreeGrammarEngine.CalculateGrammar(_loopCounter);
        }

        private bool PrepareGrammarStructure(List<string> _linesToEdit, string _startWord)
        {
            // The left side must be a single '<name>' of 1 to 100 letters (Polish ones included),
            // digits or underscores, followed directly by '::=', e.g. '<S>::='. A line without '='
            // gives an empty left side, which fails this pattern and throws.
            Regex reg = new Regex(@"^[<][a-zA-ZżźćńółęąśŻŹĆĄŚĘŁÓŃ0-9_]{1,100}[>][:][:][=]$");
            // Shared by all lines. Each line overwrites it before adding its own productions.
            string leftSideGrammar = "";

            //Create a new grammar
            contextFreeGrammarEngine.CreateNewGrammar();

            //Read the prepared list of lines (rules) from TextEditor
            //Each line is split into its left side and the alternatives of its right side
            //Lines are already prepared by PrepareLinesFromString() method
            _linesToEdit.ToList().ForEach(x =>
            {
                //Find out, where the first "=" sign occurs in a word
                var equalIndex = x.IndexOf(x.FirstOrDefault(y => y == '='));

                //Create a substring that will contain the left side of the grammar production word and the "::=" sign
                var leftSideOfTheSentence = new string(x.Take(equalIndex + 1).ToArray());

                //Check if the new-created substring is correct with the regular expresion
                if (reg.IsMatch(leftSideOfTheSentence))
                {
                    //Substring is matched, so the left side of the produciton gets the correct value, but without white-signs and without "::=" sign
                    leftSideGrammar = leftSideOfTheSentence.GetSubstringByString("<", ">");
                }
                else
                {
                    //Error in grammar notation in TextEditor
                    throw new System.Exception("Błąd w zapisie gramatyki");
                }

                //Delete left side of the production from word. along with white signs 
                var rightSide = x.Replace(leftSideOfTheSentence, "").ExceptBlanks();

                //A list, which is divided by "|" character to preform more produciton rules, based on the divider "|"
                rightSide.Split('|').ToList().ForEach(z =>
                {
                    //Help loop-index variable to determine where the loop finishes in a string
                    int loopIndex = 0;

                    //To know when the sing "<" is open in a produciton string
                    bool isLessThanSignOpen = false;

                    //Variable to contain every letter from a word in TextEditor, and to be added to the preduction string
                    string wordToSave = "";

                    //A list which is going to be added to the produciton rules
                    List<ISymbol> symbolToSave = new List<ISymbol>();

                    //Make a list from a given word in TextEditor, that describes the rigth side of a production
                    //In this loop are placed all the logic rules for the notations, and preparing letter for the symbol
                    z.ToList().ForEach(a =>
                    {
                        // Text outside angle brackets becomes terminal symbols and text inside
                        // becomes a non-terminal. Adjacent characters are grouped, e.g. 'ab<B>c'
                        // gives Terminal 'ab', NotTerminal 'B', Terminal 'c'.
                        ISymbol symbol;
                        if (a == '<')
                        {
                            // Pending terminal text is saved before a new non-terminal starts, so
                            // '<a<b>' gives Terminal 'a' and NotTerminal 'b'.
                            if (wordToSave.Length > 0)
                            {
                                symbol = contextFreeFactory.CreateNewSymbol();
                                symbol.SetSymbol(wordToSave, SymbolType.Terminal);
                                symbolToSave.Add(symbol);
                                wordToSave = "";
                            }
                            isLessThanSignOpen = true;
                        }
                        else if (a == '>')
                        {
                            // A '>' without an open '<' is dropped, and its pending text joins the
                            // next symbol, e.g. 'a>b' gives one Terminal 'ab'. '<>' gives a
                            // non-terminal with an empty name.
                            if (isLessThanSignOpen)
                            {
                                symbol = contextFreeFactory.CreateNewSymbol();
                                symbol.SetSymbol(wordToSave, SymbolType.NotTerminal);
                                symbolToSave.Add(symbol);
                                wordToSave = "";
                            }
                            isLessThanSignOpen = false;
                        }
                        else
                        {
                            wordToSave = string.Concat(wordToSave, a);
                        }
                        // ForEach has no index, so the characters are counted to detect the last
                        // one.
                        loopIndex++;

                        //Checks if a loop has reached the end of a word in the TextEditor
                        if (loopIndex == z.Length)
                        {
                            // Only reached when the alternative has characters. An empty
                            // alternative, as in '<S>::=' or 'a||b', is added as a production with
                            // no symbols.
                            if (!isLessThanSignOpen)
                            {
                                if (wordToSave.Length > 0)
                                {
                                    symbol = contextFreeFactory.CreateNewSymbol();
                                    symbol.SetSymbol(wordToSave, SymbolType.Terminal);
                                    symbolToSave.Add(symbol);
                                    wordToSave = "";
                                }
                            }
                            else
                            {
                                //Error in grammar notation in TextEditor, "<" is never closed
                                throw new System.Exception("Błąd w zapisie gramatyki");
                            }
                        }
                    });

                    //Adds a created production rule to the contextFreGrammarEngine
                    contextFreeGrammarEngine.AddNewProduction(leftSideGrammar, symbolToSave, _startWord);
                });
            });

            // Always true: every notation error is reported by throwing, not by returning false.
            return true;
        }
    }
}
