/*
 * Drives a tab for context-free grammars in two modes, chosen by a combo box index: a table of
 * productions edited row by row, and a grammar typed as BNF text. The formal mode hands the rows
 * and start symbol to the grammar engine, which then generates sample words or answers whether a
 * word belongs to the grammar. The BNF mode first has the string parser prepare its lines, then
 * asks the parser for words. CurrentContext holds the name of the view to show and moves among the
 * grammar, help and error views, while previousContext remembers which grammar view UndoHelp
 * returns to. Each calculation catches its exceptions and turns them into the error view with the
 * combo box hidden.
 */
using Caliburn.Micro;
using FormalLanguages.Interfaces;
using FormalLanguages.Logic.ContextFreeGrammar.BNFNotation.StringParser.Interfaces;
using FormalLanguages.Logic.ContextFreeGrammar.GrammarEngine.Interfaces;
using FormalLanguages.Logic.Enums;
using FormalLanguages.Model;
using System;
using System.Linq;
using System.Windows;

namespace FormalLanguages.ViewModels
{
    public class FreeContextGrammarViewModel : Screen, IContent
    {
        private IContextFreeGrammarEngine contextFreeGrammarEngine;
        private IBNFStringParser bnfStringParser;

        /// <summary>
        /// The grammar view (formal or BNF) chosen last, stored as an enum name; only the combo box
        /// setter changes it, so a detour through help or the error view does not overwrite it.
        /// </summary>
        private string previousContext = FreeCGrammarContext.FormalGrammar.ToString();

        /// <summary>
        /// Rows of the formal grammar; each calculation passes the engine a new list built from
        /// them with ToList, so later edits to the rows don't alter a list already handed over.
        /// </summary>
        private IObservableCollection<Production> formalProductions = new BindableCollection<Production>();
        /// <summary>
        /// Counts are kept as text and parsed only when a calculation runs, so an entry that is not
        /// a number surfaces as an exception in that calculation.
        /// </summary>
        private string numberOfFormalWords = "1";
        private string startFormalSymbol = "";
        private string sampleFormalWords = "";
        private string cykResult = "";
        private string wordToChecking = "";
        private string addProductionQuantity = "1";
        private string decreaseProductionQuantity = "1";
        /// <summary>
        /// 0 selects the formal mode and 1 the BNF mode; any other value is only stored and
        /// announced.
        /// </summary>
        private int comboBoxSelectedIdex = 0;

        private string numberOfWords = "1";
        private string startSymbol;
        /// <summary>
        /// Starts in the formal grammar view, matching previousContext and combo index 0.
        /// </summary>
        private string currentContext = FreeCGrammarContext.FormalGrammar.ToString();
        private string sampleWordsBNF;
        private string grammarBNF;
        private bool isHome = false;
        private string error = "";
        /// <summary>
        /// Collapsed by every catch block while the error view is shown; UndoHelp is the only place
        /// that makes it visible again.
        /// </summary>
        private System.Windows.Visibility contextComboBoxVisibility = System.Windows.Visibility.Visible;

        public FreeContextGrammarViewModel(IContextFreeGrammarEngine _contextFreeGrammarEngine, IBNFStringParser _bnfStringParser)
        {
            contextFreeGrammarEngine = _contextFreeGrammarEngine;
            bnfStringParser = _bnfStringParser;
        }

        public IObservableCollection<Production> FormalProductions
        {
            get
            {
                return formalProductions;
            }
        }

        public string NumberOfFormalWords
        {
            get { return numberOfFormalWords; }
            set
            {
                numberOfFormalWords = value;
                NotifyOfPropertyChange(() => NumberOfFormalWords);
            }
        }

        public string StartFormalSymbol
        {
            get { return startFormalSymbol; }
            set
            {
                startFormalSymbol = value;
                NotifyOfPropertyChange(() => StartFormalSymbol);
            }
        }

        public string SampleFormalWords
        {
            get { return sampleFormalWords; }
            set
            {
                sampleFormalWords = value;
                NotifyOfPropertyChange(() => SampleFormalWords);
            }
        }

        public string CYKResult
        {
            get { return cykResult; }
            set
            {
                cykResult = value;
                NotifyOfPropertyChange(() => CYKResult);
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

        public string DecreaseProductionQuantity
        {
            get { return decreaseProductionQuantity; }
            set
            {
                // Null falls back to "1" here as well, the same rule as AddProductionQuantity.
                if (value == null)
                {
                    decreaseProductionQuantity = "1";
                }
                else
                {
                    decreaseProductionQuantity = value;
                }
                NotifyOfPropertyChange(() => DecreaseProductionQuantity);
            }
        }

        public int ComboBoxSelectedIdex
        {
            get { return comboBoxSelectedIdex; }
            set
            {
                comboBoxSelectedIdex = value;
                // While a help view is open, switching mode moves to the other mode's help and
                // leaves previousContext alone; otherwise the mode's grammar view opens and is
                // remembered. Example: in FormalHelp, choosing 1 gives BNFHelp, and UndoHelp later
                // still returns to FormalGrammar.
                if (comboBoxSelectedIdex == 0)
                {
                    if (CurrentContext == FreeCGrammarContext.BNFHelp.ToString())
                    {
                        CurrentContext = FreeCGrammarContext.FormalHelp.ToString();
                    }
                    else
                    {
                        CurrentContext = FreeCGrammarContext.FormalGrammar.ToString();
                        previousContext = FreeCGrammarContext.FormalGrammar.ToString();
                    }
                }
                else if (comboBoxSelectedIdex == 1)
                {
                    if (CurrentContext == FreeCGrammarContext.FormalHelp.ToString())
                    {
                        CurrentContext = FreeCGrammarContext.BNFHelp.ToString();
                    }
                    else
                    {
                        CurrentContext = FreeCGrammarContext.BNFGrammar.ToString();
                        previousContext = FreeCGrammarContext.BNFGrammar.ToString();
                    }
                }
                NotifyOfPropertyChange(() => ComboBoxSelectedIdex);
            }
        }

        #region BNF

        public string SampleWordsBNF
        {
            get { return sampleWordsBNF; }
            set
            {
                sampleWordsBNF = value;
                NotifyOfPropertyChange(() => SampleWordsBNF);
            }
        }

        public string GrammarBNF
        {
            get { return grammarBNF; }
            set
            {
                grammarBNF = value;
                NotifyOfPropertyChange(() => GrammarBNF);
            }
        }

        public string NumberOfWords
        {
            get
            {
                return numberOfWords;
            }
            set
            {
                numberOfWords = value;
                NotifyOfPropertyChange(() => NumberOfWords);
            }
        }

        public string StartSymbol
        {
            get
            {
                return startSymbol;
            }
            set
            {
                startSymbol = value;
                NotifyOfPropertyChange(() => StartSymbol);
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

        #endregion BNF

        #region IContent

        public string Header
        {
            get
            {
                return "F.Context ";
            }
        }

        public string TabPath
        {
            get
            {
                return "";
            }
        }

        public ITab Parrent
        {
            get;
            set;
        }

        public bool IsHome
        {
            get { return isHome; }
            set { isHome = value; }
        }

        public TabType Type
        {
            get
            {
                return TabType.ContextFreeGrammar;
            }
        }

        #endregion IContent

        public string TabSign
        {
            get { return "G"; }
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

        public Visibility ContextComboBoxVisibility
        {
            get { return contextComboBoxVisibility; }
            set
            {
                contextComboBoxVisibility = value;
                NotifyOfPropertyChange(() => ContextComboBoxVisibility);
            }
        }

        protected override void OnInitialize()
        {
            base.OnInitialize();
        }

        public void DecreaseProduction(object sender)
        {
            // The sender is cast to a Production, so it must be a row object; removing a row that
            // is not in the collection leaves it unchanged.
            formalProductions.Remove((Production)sender);
            NotifyOfPropertyChange(() => FormalProductions);
        }

        public void CalculateBNF()
        {
            try
            {
                // Goes through the property so the output box empties at once, before any
                // exception from parsing or generating.
                SampleWordsBNF = "";
                // The parser builds its rules from the text and start symbol; when it returns
                // false, nothing is generated and no error view appears.
                if (bnfStringParser.PrepareLinesFromString(GrammarBNF, StartSymbol))
                {
                    // Convert.ToInt32 throws on text that is not a number, which lands in the
                    // catch block; the accepted range is 1 to 199, so "50" requests 50 words and
                    // "0" or "200" takes the throw below.
                    if (Convert.ToInt32(NumberOfWords) > 0 && Convert.ToInt32(NumberOfWords) < 200)
                    {
                        var wordsToShow = bnfStringParser.CalculateGrammar(Convert.ToInt32(NumberOfWords)).Select(x => x.Results).ToList();
                        // Appends to the backing field, one word per line, so the single
                        // notification after the loop updates the view once rather than once per
                        // word.
                        wordsToShow.ForEach(x => sampleWordsBNF += x + Environment.NewLine);
                        NotifyOfPropertyChange(() => SampleWordsBNF);
                    }
                    else
                    {
                        throw new Exception("Podana liczba wygenerowanych słow jest zbyt duża lub równa 0");
                    }
                }
            }
            catch (Exception ex)
            {
                Error = ex.Message;
                // The error view is named by RegularContext.Error; with the combo box collapsed
                // the mode can't be changed until UndoHelp shows it again.
                CurrentContext = RegularContext.Error.ToString();
                ContextComboBoxVisibility = Visibility.Collapsed;
            }
        }

        public void AddNewProduction()
        {
            // Example: "3" adds three empty rows, "" adds one, and "0", "-2" or "abc" add none,
            // though the change notification is still raised.
            if (addProductionQuantity != null)
            {
                if (int.TryParse(addProductionQuantity, out var quantity) && quantity > 0)
                {
                    for (int i = 0; i < quantity; i++)
                    {
                        FormalProductions.Add(new Production()
                        {
                            LeftSide = "",
                            RightSide = ""
                        });
                    }
                }
                else if (addProductionQuantity == "")
                {
                    FormalProductions.Add(new Production()
                    {
                        LeftSide = "",
                        RightSide = ""
                    });
                }
                NotifyOfPropertyChange(() => FormalProductions);
            }
        }

        public void CalculateFormal()
        {
            try
            {
                // Cleared through the backing field; the view sees the new text only when the
                // notification after generation is raised.
                sampleFormalWords = "";
                // The engine's productions are rebuilt from the current rows on every run, so
                // edits made since the last calculation are used.
                contextFreeGrammarEngine.CreateGrammarProductions(FormalProductions.ToList(), StartFormalSymbol);
                // An empty count skips generation, yet the grammar above has already been built
                // and any exception it raised has already been reported.
                if (NumberOfFormalWords != "")
                {
                    var n = Convert.ToInt32(NumberOfFormalWords);
                    // Same range as the BNF mode: 1 to 199 generate words, 0, negatives or 200 and
                    // above reach the throw and show its message in the error view.
                    if (n > 0 && n < 200)
                    {
                        var results = contextFreeGrammarEngine.CalculateGrammar(n).Select(x => x.Results).ToList();
                        results.ForEach(x => sampleFormalWords += x + Environment.NewLine);
                        NotifyOfPropertyChange(() => SampleFormalWords);
                    }
                    else
                    {
                        throw new Exception("Podana liczba wygenerowanych słow jest zbyt duża lub równa 0");
                    }
                }
            }
            catch (Exception ex)
            {
                Error = ex.Message;
                CurrentContext = RegularContext.Error.ToString();
                ContextComboBoxVisibility = Visibility.Collapsed;
            }
        }

        public void CalculateCYK()
        {
            try
            {
                // An empty word does nothing, and CYKResult keeps the previous answer.
                if (WordToChecking != "")
                {
                    CYKResult = "";
                    // The grammar is rebuilt from the current rows before the membership test, so
                    // the answer reflects the table as it stands now.
                    contextFreeGrammarEngine.CreateGrammarProductions(FormalProductions.ToList(), StartFormalSymbol);
                    var result = contextFreeGrammarEngine.DoesWordBelongsToGrammar(WordToChecking);
                    if (result)
                    {
                        CYKResult = "Słowo należy do gramatyki";
                    }
                    else
                    {
                        CYKResult = "Słowo nie należy do gramatyki";
                    }
                }
            }
            catch (Exception ex)
            {
                Error = ex.Message;
                CurrentContext = RegularContext.Error.ToString();
                ContextComboBoxVisibility = Visibility.Collapsed;
            }
        }

        public void Help()
        {
            // From FormalGrammar this opens FormalHelp; from any other context, including
            // BNFGrammar, the help views and the error view, it opens BNFHelp.
            if (CurrentContext == FreeCGrammarContext.FormalGrammar.ToString())
            {
                CurrentContext = FreeCGrammarContext.FormalHelp.ToString();
            }
            else
            {
                CurrentContext = FreeCGrammarContext.BNFHelp.ToString();
            }
        }

        public void UndoHelp()
        {
            // Setting the index afterwards runs the combo box setter, which finds CurrentContext
            // already a grammar view and just reassigns the same values, keeping the combo box in
            // step with the view.
            CurrentContext = previousContext;
            if (previousContext == FreeCGrammarContext.FormalGrammar.ToString())
            {
                ComboBoxSelectedIdex = 0;
            }
            else
            {
                ComboBoxSelectedIdex = 1;
            }
            ContextComboBoxVisibility = Visibility.Visible;
        }
    }
}
