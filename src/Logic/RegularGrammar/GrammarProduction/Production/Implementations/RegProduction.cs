/*
 * Parses one production's text into a left nonterminal, a terminal and a right nonterminal, and
 * flags whether the production starts or ends a derivation. The engine reads these parts to chain
 * productions, matching each right nonterminal to the left nonterminal of the next production. A
 * right-linear right side is split at its last character and a left-linear one at its first, so
 * both types yield the same parts and differ only in where the engine places terminals.
 */
using FormalLanguages.ExtensionMethods;
using FormalLanguages.Factories;
using FormalLanguages.Logic.RegularGrammar.GrammarProduction.NotTerminalSymbols.Interfaces;
using FormalLanguages.Logic.RegularGrammar.GrammarProduction.Production.Interfaces;
using FormalLanguages.Logic.RegularGrammar.GrammarProduction.TerminalSymbols.Interfaces;
using FormalLanguages.Logic.RegularGrammar.Enums;
using System;
using System.Linq;

namespace FormalLanguages.Logic.RegularGrammar.GrammarProduction.Production.Implementations
{
    public class RegProduction : IRegProduction
    {
        IRegularGrammarFactory regularGrammarFactory;
        IRegTerminalSymbol terminalSymbol;
        IRegNotTerminalSymbol leftSideOfGrammar;
        IRegNotTerminalSymbol rightSideOfGrammar;
        /// <summary>
        /// Position in the grammar, assigned in insertion order. The engine uses it to look
        /// productions up and to restrict backward steps to productions with an ID no greater than
        /// the current one.
        /// </summary>
        int id = 0;
        /// <summary>
        /// Set when the right side has no nonterminal, so generation stops after this production.
        /// </summary>
        bool isLastProduction = false;
        /// <summary>
        /// Set when the left side equals the start symbol, so more than one production can carry
        /// it.
        /// </summary>
        bool isFirstProduction = false;
        
        public RegProduction(IRegularGrammarFactory _regularGrammarFactory)
        {
            regularGrammarFactory = _regularGrammarFactory;
        }

        public IRegTerminalSymbol TerminalSymbol
        {
            get
            {
                return terminalSymbol;
            }
            set
            {
                terminalSymbol = value;
            }
        }

        public IRegNotTerminalSymbol LeftSideOfGrammar
        {
            get
            {
                return leftSideOfGrammar;
            }
            set
            {
                leftSideOfGrammar = value;
            }
        }

        public IRegNotTerminalSymbol RightSideOfGrammar
        {
            get
            {
                return rightSideOfGrammar;
            }
            set
            {
                rightSideOfGrammar = value;
            }
        }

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

        public bool IsFirstProduction
        {
            get
            {
                return isFirstProduction;
            }
            set
            {
                isFirstProduction = value;
            }
        }

        /// <summary>
        /// Fills the parts from the raw strings, with the linear type deciding which end of the
        /// right side is the nonterminal. An empty right side, or LinearType.None, leaves
        /// TerminalSymbol and RightSideOfGrammar unassigned, while the left side and the start flag
        /// are still set. Neither flag is cleared here, only set.
        /// </summary>
        public void SetProduction(string _leftSideOfGrammar, string _rightSideOfGrammar, LinearType _grammarLinearType, string _startSymbol)
        {
            leftSideOfGrammar = regularGrammarFactory.CreateNotTerminalSymbol();
            leftSideOfGrammar.SetNotTerminalSymbol(_leftSideOfGrammar);
            // Plain string equality, so "S" and "s" count as different symbols.
            if (_leftSideOfGrammar == _startSymbol)
            {
                IsFirstProduction = true;
            }
            switch (_grammarLinearType)
            {
                case LinearType.Left:
                    // A single uppercase character is a step to another nonterminal with an empty
                    // terminal. Any other single character, digits and punctuation included, makes
                    // a terminating production.
                    if (_rightSideOfGrammar.Length == 1)
                    {
                        if (_rightSideOfGrammar.Any(x => char.IsUpper(x)))
                        {
                            terminalSymbol = regularGrammarFactory.CreateTerminalSymbol();
                            terminalSymbol.SetTerminalSymbol("");
                            rightSideOfGrammar = regularGrammarFactory.CreateNotTerminalSymbol();
                            rightSideOfGrammar.SetNotTerminalSymbol(_rightSideOfGrammar);
                        }
                        else
                        {
                            IsLastProduction = true;
                            terminalSymbol = regularGrammarFactory.CreateTerminalSymbol();
                            terminalSymbol.SetTerminalSymbol(_rightSideOfGrammar);
                            rightSideOfGrammar = regularGrammarFactory.CreateNotTerminalSymbol();
                            rightSideOfGrammar.SetNotTerminalSymbol("");
                        }
                    }
                    else if (_rightSideOfGrammar.Length > 1)
                    {
                        // In the left-linear case the first character is the nonterminal and the
                        // rest is the terminal. For example, "Aab" gives A and "ab" when the parts
                        // pass IsUpper and IsLower.
                        string notTerminalPart = _rightSideOfGrammar[0].ToString();
                        string terminalPart = _rightSideOfGrammar.Remove(0, 1);
                        if (notTerminalPart.IsUpper() && terminalPart.IsLower())
                        {
                            rightSideOfGrammar = regularGrammarFactory.CreateNotTerminalSymbol();
                            rightSideOfGrammar.SetNotTerminalSymbol(notTerminalPart);
                            terminalSymbol = regularGrammarFactory.CreateTerminalSymbol();
                            terminalSymbol.SetTerminalSymbol(terminalPart);
                        }
                        else if (_rightSideOfGrammar.IsLower())
                        {
                            IsLastProduction = true;
                            terminalSymbol = regularGrammarFactory.CreateTerminalSymbol();
                            terminalSymbol.SetTerminalSymbol(_rightSideOfGrammar);
                            rightSideOfGrammar = regularGrammarFactory.CreateNotTerminalSymbol();
                            rightSideOfGrammar.SetNotTerminalSymbol("");
                        }
                        else
                        {
                            throw new Exception("Typ wprowadzonej gramatyki nie jest zgodny z wybranym");
                        }
                    }
                    break;
                case LinearType.Right:

                    // Same single-character rule as in the left-linear case.
                    if (_rightSideOfGrammar.Length == 1)
                    {
                        if (_rightSideOfGrammar.Any(x => char.IsUpper(x)))
                        {
                            terminalSymbol = regularGrammarFactory.CreateTerminalSymbol();
                            terminalSymbol.SetTerminalSymbol("");
                            rightSideOfGrammar = regularGrammarFactory.CreateNotTerminalSymbol();
                            rightSideOfGrammar.SetNotTerminalSymbol(_rightSideOfGrammar);
                        }
                        else
                        {
                            IsLastProduction = true;
                            terminalSymbol = regularGrammarFactory.CreateTerminalSymbol();
                            terminalSymbol.SetTerminalSymbol(_rightSideOfGrammar);
                            rightSideOfGrammar = regularGrammarFactory.CreateNotTerminalSymbol();
                            rightSideOfGrammar.SetNotTerminalSymbol("");
                        }
                    }
                    else if (_rightSideOfGrammar.Length > 1)
                    {
                        // Mirror of the left-linear case: the last character is the nonterminal,
                        // so "abA" gives terminal "ab" and nonterminal A.
                        string notTerminalPart = _rightSideOfGrammar.Last().ToString();
                        string terminalPart = _rightSideOfGrammar.Remove(_rightSideOfGrammar.Length - 1, 1);
                        if (notTerminalPart.IsUpper() && terminalPart.IsLower())
                        {
                            rightSideOfGrammar = regularGrammarFactory.CreateNotTerminalSymbol();
                            rightSideOfGrammar.SetNotTerminalSymbol(notTerminalPart);
                            terminalSymbol = regularGrammarFactory.CreateTerminalSymbol();
                            terminalSymbol.SetTerminalSymbol(terminalPart);
                        }
                        else if (_rightSideOfGrammar.IsLower())
                        {
                            IsLastProduction = true;
                            terminalSymbol = regularGrammarFactory.CreateTerminalSymbol();
                            terminalSymbol.SetTerminalSymbol(_rightSideOfGrammar);
                            rightSideOfGrammar = regularGrammarFactory.CreateNotTerminalSymbol();
                            rightSideOfGrammar.SetNotTerminalSymbol("");
                        }
                        else
                        {
                            throw new Exception("Typ wprowadzonej gramatyki nie jest zgodny z wybranym");
                        }
                    }
                    break;
                case LinearType.None:
                    break;
                default:
                    break;
            }
        }
    }
}
