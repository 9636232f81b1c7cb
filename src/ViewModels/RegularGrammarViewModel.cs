/*
 * Drives a tab for regular grammars: the user edits production rows, picks left- or right-linear
 * form through a combo box index, gives a start symbol, then either generates sample words or
 * tests one word. Each of the two actions rebuilds the engine's grammar from the current rows
 * before asking it anything, so results always follow the latest edits. CurrentContext names the
 * view to show and switches among the grammar view, its help and an error view that receives any
 * exception message.
 */
using Caliburn.Micro;
using FormalLanguages.Interfaces;
using FormalLanguages.Logic.Enums;
using FormalLanguages.Model;
using FormalLanguages.Logic.RegularGrammar.Enums;
using FormalLanguages.Logic.RegularGrammar.GrammarEngine.Interfaces;
using System.Linq;
using System;

namespace FormalLanguages.ViewModels
{
    public class RegularGrammarViewModel : Screen, IContent
    {
        private IRegularGrammarEngine regularGrammarEngine;

        /// <summary>
        /// Production rows; each action passes the engine a new list from ToList, together with the
        /// start symbol and linear type.
        /// </summary>
        private IObservableCollection<Production> regularProductions = new BindableCollection<Production>();
        /// <summary>
        /// Kept as text and parsed in GenerateWords, where text that is not a number throws and is
        /// shown in the error view.
        /// </summary>
        private string numberOfWords = "1";
        private string addProductionQuantity = "1";
        private string startSymbol = "";
        private string sampleWords = "";
        private string result = "";
        private string wordToChecking = "";
        /// <summary>
        /// 0 means left-linear and any other value right-linear, both in CalculateAffiliation and
        /// in GenerateWords; changing it does not switch views.
        /// </summary>
        private int comboBoxSelectedIdex = 0;
        /// <summary>
        /// Name of the view to show, taken from RegularContext; starts on the grammar view.
        /// </summary>
        private string currentContext = RegularContext.Regular.ToString();
        private string error = "";
        private bool isHome = false;

        public RegularGrammarViewModel(IRegularGrammarEngine _regularGrammarEngine)
        {
            regularGrammarEngine = _regularGrammarEngine;
        }

        #region Binding

        public IObservableCollection<Production> RegularProductions
        {
            get
            {
                return regularProductions;
            }
        }

        public string NumberOfWords
        {
            get { return numberOfWords; }
            set
            {
                numberOfWords = value;
                NotifyOfPropertyChange(() => NumberOfWords);
            }
        }

        public string AddProductionQuantity
        {
            get { return addProductionQuantity; }
            set
            {
                // Null falls back to "1", so AddNewProduction never reads a null field through
                // this setter.
                if (value == null)
                {
                    addProductionQuantity = "1";
                }
                else
                {
                    addProductionQuantity = value;
                }
                NotifyOfPropertyChange(() => AddProductionQuantity);
            }
        }

        public string StartSymbol
        {
            get { return startSymbol; }
            set
            {
                startSymbol = value;
                NotifyOfPropertyChange(() => StartSymbol);
            }
        }

        public string SampleWords
        {
            get { return sampleWords; }
            set
            {
                sampleWords = value;
                NotifyOfPropertyChange(() => SampleWords);
            }
        }

        public string Result
        {
            get { return result; }
            set
            {
                result = value;
                NotifyOfPropertyChange(() => Result);
            }
        }

        public string WordToChecking
        {
            get { return wordToChecking; }
            set
            {
                wordToChecking = value;
                NotifyOfPropertyChange(() => WordToChecking);
            }
        }

        public int ComboBoxSelectedIdex
        {
            get { return comboBoxSelectedIdex; }
            set
            {
                comboBoxSelectedIdex = value;
                NotifyOfPropertyChange(() => ComboBoxSelectedIdex);
            }
        }

        public string CurrentContext
        {
            get { return currentContext; }
            set
            {
                currentContext = value;
                NotifyOfPropertyChange(() => CurrentContext);
            }
        }

        public string Error
        {
            get { return error; }
            set
            {
                error = value;
                NotifyOfPropertyChange(() => Error);
            }
        }

        #endregion Binding

        #region Events

        public void DecreaseProduction(object sender)
        {
            // The sender is cast to a Production; a row that is not in the collection leaves it
            // unchanged.
            regularProductions.Remove((Production)sender);
            NotifyOfPropertyChange(() => RegularProductions);
        }

        #endregion Events

        #region Methods

        public void AddNewProduction()
        {
            if (addProductionQuantity != null)
            {
                // Example: "3" adds three empty rows, "" adds one, and "0", "-2" or "abc" add
                // none, though the notification is still raised.
                if (int.TryParse(addProductionQuantity, out var quantity) && quantity > 0)
                {
                    for (int i = 0; i < quantity; i++)
                    {
                        RegularProductions.Add(new Production()
                        {
                            LeftSide = "",
                            RightSide = ""
                        });
                    }
                }
                else if (addProductionQuantity == "")
                {
                    RegularProductions.Add(new Production()
                    {
                        LeftSide = "",
                        RightSide = ""
                    });
                }
                NotifyOfPropertyChange(() => RegularProductions);
            }
        }

        public void CalculateAffiliation()
        {
            try
            {
                // An empty word does nothing, and Result keeps its previous answer.
                if (WordToChecking != "")
                {
                    // The grammar is rebuilt before every check, so rows or the linear type
                    // changed since the last action are used.
                    regularGrammarEngine.CreateNewGrammar(regularProductions.ToList(), StartSymbol, ComboBoxSelectedIdex == 0 ? LinearType.Left : LinearType.Right);
                    var result = regularGrammarEngine.CheckWord(WordToChecking);
                    if (result)
                    {
                        Result = "Słowo należy do gramatyki";
                    }
                    else
                    {
                        Result = "Słowo nie należy do gramatyki";
                    }
                }
            }
            catch (Exception ex)
            {
                Error = ex.Message;
                // No control is hidden here; UndoHelp returns straight to the grammar view.
                CurrentContext = RegularContext.Error.ToString();
            }
        }

        public void GenerateWords()
        {
            try
            {
                // Cleared through the property so the view empties at once, even when generation
                // later fails or is skipped.
                SampleWords = "";
                LinearType type;
                if (ComboBoxSelectedIdex == 0)
                {
                    type = LinearType.Left;
                }
                else
                {
                    type = LinearType.Right;
                }
                regularGrammarEngine.CreateNewGrammar(regularProductions.ToList(), StartSymbol, type);
                // An empty count skips generation, though the grammar has been rebuilt above.
                if (NumberOfWords != "")
                {
                    var n = Convert.ToInt32(NumberOfWords);
                    // Counts outside 1 to 199 produce no words and no error; for example "0" or
                    // "250" simply leave SampleWords empty.
                    if (n > 0 && n < 200)
                    {

                        var results = regularGrammarEngine.CalculateGrammar(n);
                        // Appends each word and a line break to the backing field, then raises one
                        // notification for the whole text.
                        results.ForEach(x => sampleWords += x + Environment.NewLine);
                        NotifyOfPropertyChange(() => SampleWords);
                    }
                }
            }
            catch (Exception ex)
            {
                Error = ex.Message;
                CurrentContext = RegularContext.Error.ToString();
            }
        }

        public void Help()
        {
            // Help always opens the regular help view; UndoHelp always returns to the grammar
            // view, also when leaving the error view.
            CurrentContext = RegularContext.RegularHelp.ToString();
        }

        public void UndoHelp()
        {
            CurrentContext = RegularContext.Regular.ToString();
        }

        #endregion Methods

        #region IContnet

        public string Header
        {
            get
            {
                return "Regular";
            }
        }

        public string TabSign
        {
            get
            {
                return "G";
            }
        }

        public string TabPath
        {
            get
            {
                return "";
            }
        }

        public TabType Type
        {
            get
            {
                return TabType.RegularGrammar;
            }
        }

        public bool IsHome
        {
            get { return isHome; }
            set { isHome = value; }
        }

        public ITab Parrent
        {
            get;
            set;
        }

        #endregion IContnet
    }
}
