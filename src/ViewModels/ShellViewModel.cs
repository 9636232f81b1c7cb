/*
 * Hosts the application's tabs as a Caliburn.Micro conductor with one active item, and drives the
 * main window's state. Tabs come from the tab factory and get their content view models from the
 * Ninject kernel. The CurrentTab setter is where tabs are activated, and activation also adds them
 * to Items, which is exposed as Tabs. After Caliburn calls OnInitialize, the shell subscribes to
 * the event aggregator and opens a home tab; from then on, MsgOpenTab messages choose which
 * content a tab receives. Window buttons toggle the maximized, minimized and tab-panel states
 * through notified properties, and Calculate runs a fixed set of checks against the grammar
 * engines.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows;
using Caliburn.Micro;
using FormalLanguages.Logic.ContextFreeGrammar.BNFNotation.StringParser.Interfaces;
using FormalLanguages.Logic.Events;
using FormalLanguages.Logic.RegularGrammar.GrammarEngine.Interfaces;
using FormalLanguages.Logic.Wang.Branches.Interfaces;
using FormalLanguages.Logic.Wang.WangEngine.Interfaces;
using FormalLanguages.Factories;
using Ninject;
using System.Linq;
using FormalLanguages.Logic.ContextFreeGrammar.GrammarEngine.Interfaces;
using Application = System.Windows.Application;
using FormalLanguages.Logic.Enums;
using FormalLanguages.Interfaces;
using System.Windows.Controls;
using FormalLanguages.ExtensionMethods;

namespace FormalLanguages.ViewModels
{
    /// <summary>
    /// IHandle&lt;MsgOpenTab&gt; only receives published messages once Initialize has subscribed
    /// this instance to the event aggregator.
    /// </summary>
    public class ShellViewModel : Conductor<ITab>.Collection.OneActive, IShell, IHandle<MsgOpenTab>
    {
        private readonly IWangEngine wangEngine;
        private readonly IRegularGrammarEngine regularGrammarEngine;
        private readonly IContextFreeGrammarEngine contextFreeGrammarEngine;
        private readonly IBNFStringParser bnfStringParser;
        private readonly ITabFactory tabFactory;
        /// <summary>
        /// The kernel is asked for a content view model each time a tab is filled, instead of
        /// having those view models injected here.
        /// </summary>
        private readonly IKernel kernel;
        private readonly IEventAggregator eventAggregator;
        /// <summary>
        /// Holds the last value assigned to CurrentTab. It can differ from the conductor's
        /// ActiveItem after CloseTab, since closing does not go through the CurrentTab setter.
        /// </summary>
        private ITab currentTab;

        #region Propper.

        private IObservableCollection<TreeViewItem> treeViewCollection = new BindableCollection<TreeViewItem>();
        private string wordsCollection = "";
        private Visibility tabPanelVisibility = Visibility.Visible;
        /// <summary>
        /// Maximize and Minimize write this field directly and then raise the notification
        /// themselves, bypassing the WindowState setter.
        /// </summary>
        private WindowState windowState = WindowState.Normal;

        #endregion

        #region Constructor.

        /// <summary>
        /// All dependencies arrive through constructor injection and are only stored here, so no
        /// tab exists until OnInitialize runs.
        /// </summary>
        public ShellViewModel(IWangEngine _wangEngine,
            IRegularGrammarEngine _regularGrammarEngine,
            IContextFreeGrammarEngine _contextFreeGrammarEngine,
            IBNFStringParser _bnfStringParser,
            ITabFactory _tabFactory,
            IKernel _kernel,
            IEventAggregator _eventAggregator)
        {
            wangEngine = _wangEngine;
            regularGrammarEngine = _regularGrammarEngine;
            contextFreeGrammarEngine = _contextFreeGrammarEngine;
            bnfStringParser = _bnfStringParser;
            tabFactory = _tabFactory;
            kernel = _kernel;
            eventAggregator = _eventAggregator;
        }

        #endregion

        #region Properties.

        public ITab CurrentTab
        {
            get
            {
                return currentTab;
            }
            // A null value is stored and announced without activation, so the conductor's active
            // item stays as it was. A non-null tab first goes through ActivateItem, which adds it
            // to Items if absent, deactivates the previous tab and makes it active; only then is
            // the change announced.
            set
            {
                if (value != null)
                {
                    ActivateItem(value);
                }

                currentTab = value;
                NotifyOfPropertyChange(() => CurrentTab);
            }
        }

        /// <summary>
        /// Tabs is the conductor's own Items collection, so activating or closing through the
        /// conductor shows up here without separate bookkeeping.
        /// </summary>
        public IObservableCollection<ITab> Tabs => base.Items;

        #endregion

        #region Methods.

        /// <summary>
        /// Opens a home page in a new tab. The tab is created and activated before content is
        /// assigned, so Initialize runs on a tab that is already current.
        /// </summary>
        public void AddTab()
        {
            CurrentTab = tabFactory.CreateTab();
            var home = kernel.Get<HomeViewModel>();
            // IsHome is set to false before Initialize, so the content is handed to the tab
            // already flagged as not the home page.
            home.IsHome = false;
            CurrentTab.Initialize(home);
        }

        /// <summary>
        /// Follows the same sequence as AddTab() but with caller-supplied content; nothing is
        /// resolved from the kernel.
        /// </summary>
        public void AddTab(IContent viewModel)
        {
            CurrentTab = tabFactory.CreateTab();
            CurrentTab.Initialize(viewModel);
        }

        /// <summary>
        /// Passing close as true makes the conductor remove the tab from Tabs. If that tab was
        /// active, the conductor picks the next one via DetermineNextItemToActivate.
        /// </summary>
        public void CloseTab(ITab item)
        {
            DeactivateItem(item, true);
        }

        public IObservableCollection<TreeViewItem> TreeViewCollection => treeViewCollection;

        public string WordsCollection
        {
            get { return wordsCollection; }
            set { wordsCollection = value; }
        }

        public Visibility TabPanelVisibility
        {
            get { return tabPanelVisibility; }
            set
            {
                tabPanelVisibility = value;
                NotifyOfPropertyChange(() => TabPanelVisibility);
            }
        }

        public WindowState WindowState
        {
            get { return windowState; }
            set
            {
                windowState = value;
                NotifyOfPropertyChange(() => WindowState);
            }
        }

        /// <summary>
        /// Routes an open request to a tab. If the sender's tab is flagged as home, a new tab is
        /// created and the home tab is left as it is; otherwise the sender's own tab is reused and
        /// its content replaced. For example, choosing Wang from a non-home tab turns that same tab
        /// into a Wang tab.
        /// </summary>
        public void Handle(MsgOpenTab message)
        {
            ITab tabToProcess;

            if (message.CurrentTab.IsHome)
            {
                tabToProcess = tabFactory.CreateTab();
            }
            else
            {
                tabToProcess = message.CurrentTab;
            }

            // The switch has no default. A ToProcess value without a case leaves CurrentTab
            // unchanged, and a tab created above for a home sender is then never activated or
            // added to Tabs.
            switch (message.ToProcess)
            {
                case TabType.Wang:
                {
                    // Each branch activates the tab before calling Initialize, keeping the same
                    // order as AddTab.
                    CurrentTab = tabToProcess;
                    CurrentTab.Initialize(kernel.Get<WangViewModel>());
                    break;
                }
                case TabType.RegularGrammar:
                {
                    CurrentTab = tabToProcess;
                    CurrentTab.Initialize(kernel.Get<RegularGrammarViewModel>());
                    break;
                }

                case TabType.ContextFreeGrammar:
                {
                    CurrentTab = tabToProcess;
                    CurrentTab.Initialize(kernel.Get<FreeContextGrammarViewModel>());
                    break;
                }

                case TabType.Home:
                {
                    CurrentTab = tabToProcess;
                    CurrentTab.Initialize(kernel.Get<HomeViewModel>());
                    break;
                }
            }
        }

        #endregion

        #region Buttons.

        /// <summary>
        /// Ends the whole WPF application through Application.Current, so it must be called while
        /// an Application instance is running.
        /// </summary>
        public void ShutDownApp()
        {
            Application.Current.Shutdown();
        }

        /// <summary>
        /// Toggles between Normal and Maximized. From Minimized it goes to Normal, because only
        /// Normal leads to Maximized. A single notification is raised after the branch, since the
        /// field is written directly.
        /// </summary>
        public void Maximize()
        {
            if (WindowState == WindowState.Normal)
            {
                windowState = WindowState.Maximized;
            }
            else
            {
                windowState = WindowState.Normal;
            }

            NotifyOfPropertyChange(() => WindowState);
        }

        /// <summary>
        /// Writes the field and notifies in one step, the same way Maximize does.
        /// </summary>
        public void Minimize()
        {
            windowState = WindowState.Minimized;
            NotifyOfPropertyChange(() => WindowState);
        }

        /// <summary>
        /// Ends the application the same way as ShutDownApp.
        /// </summary>
        public void Close()
        {
            ShutDownApp();
        }

        /// <summary>
        /// Flips the tab panel between Visible and Collapsed. Any other value, such as Hidden,
        /// counts as not visible and becomes Visible.
        /// </summary>
        public void WindowRightClick()
        {
            if (TabPanelVisibility == Visibility.Visible)
            {
                TabPanelVisibility = Visibility.Collapsed;
            }
            else
            {
                TabPanelVisibility = Visibility.Visible;
            }
        }

        public void Calculate()
        {
            CreateReasoningTree();
        }

        #endregion

        #region Private.

        /// <summary>
        /// Subscribing first makes Handle reachable before any tab exists. The first tab is then
        /// created, activated through CurrentTab and given a home view model whose IsHome is left
        /// untouched, unlike in AddTab().
        /// </summary>
        private void Initialize()
        {
            eventAggregator.Subscribe(this);
            CurrentTab = tabFactory.CreateTab();
            CurrentTab.Initialize(kernel.Get<HomeViewModel>());
        }

        private void CreateReasoningTree()
        {
            // Both engines are prepared before any CheckWord, DoesWordBelongsToGrammar or
            // CalculateGrammar call is made on them.
            contextFreeGrammarEngine.PrepareGrammar();
            regularGrammarEngine.PrepareGrammar();

            List<string> listOfWords = regularGrammarEngine.CalculateGrammar(10);

            // ExceptBlanks is applied before the length is taken, so customStringLength counts the
            // string as that extension returns it.
            var customResult = "abacccccccccccccccccccccccccccccccccccccccccccccccccccccccccccccccccccccccccccccccccccccccccccccccccccccccccccccccccccccccccccccccccccccccccccccccccccccccccccccccccccccccccccccccccccccccccccccccccccccccccccccccccccccccccccccccccccccccccccccccccccccccccccccccccccccccccccccccccccccccccccccccccccccccccccccccccccccccccccccccccccccccccccccccccccccccccccccccccccccccccccccccccccccab".ExceptBlanks();
            var customStringLength = customResult.Length;

            var grammarResult = new List<string>()
            {
                "abaacab",
                "abacccccccab",
                "abaaaaaaaccccab",
                "abaaaacccab",
                "abaccccccccccccccccccab",
                "abaaacab",
                "abaaaaccab",
                "abacccccccccccccccccccccccccccccccccccab",
                "abacccccccccccccccccccccccccccccccccccccccccccccccccccccccab",
                "abacccccccccccccccccccccccccccccccccccccccccccccccccccccccccccccccccccccccccccccccccccccccccccccccab",
                "abacccccccccccccccccccccccccccccccccccccccccccccccccccccccccccccccccccccccccccccccccccccccccccccccccccccccccccccccccccccccccccccccccccccccccccccccccccccccccccccccccccccccccccccccccccccccccccccccccccab",
                "abacccccccccccccccccccccccccccccccccccccccccccccccccccccccccccccccccccccccccccccccccccccccccccccccccccccccccccccccccccccccccccccccccccccccccccccccccccccccccccccccccccccccccccccccccccccccccccccccccccccccccccccccccccccccccccccccccccccccccccccccccccccccccccccccccccccccccccccccccccccccccccccccccccccccccccccccccccccccccccccccccccccccccccccccccccccccccccccccccccccccccccccccccccccccccccccccccccab"
            };

            // Sorting by length makes the index below pick by size rather than by listing order.
            // Of the twelve strings, index 10 is the second longest.
            grammarResult = grammarResult.OrderBy(x => x.Length).ToList();

            var grammarResultElement = grammarResult[10];
            var grammarResultElementStringLength = grammarResultElement.Length;

            // Each check is bracketed by DateTime.Now readings. Subtracting them gives a TimeSpan
            // of wall-clock time, whose precision is limited by the system clock.
            var timeStringRegularStarts = DateTime.Now;
            var resultRegularString = regularGrammarEngine.CheckWord(grammarResultElement);
            var timeStringRegularEnds = DateTime.Now - timeStringRegularStarts;

            var timeGrammarStarts = DateTime.Now;
            var result = contextFreeGrammarEngine.DoesWordBelongsToGrammar(grammarResultElement);
            var timeGrammarEnds = DateTime.Now - timeGrammarStarts;

            // CalculateGrammar(10) returns items whose Results are projected into a list, one
            // entry per item.
            var results = contextFreeGrammarEngine.CalculateGrammar(10).Select(x => x.Results).ToList();

            var customResultFromBNF = contextFreeGrammarEngine.DoesWordBelongsToGrammar(customResult);
        }
        #endregion

        #region Overrides.

        /// <summary>
        /// These overrides only forward to the Conductor base, so the conductor's standard
        /// activation and closing behaviour is unchanged.
        /// </summary>
        public override void ActivateItem(ITab item)
        {
            base.ActivateItem(item);
        }

        public override void CanClose(Action<bool> callback)
        {
            base.CanClose(callback);
        }

        protected override void ChangeActiveItem(ITab newItem, bool closePrevious)
        {
            base.ChangeActiveItem(newItem, closePrevious);
        }

        public override void DeactivateItem(ITab item, bool close)
        {
            base.DeactivateItem(item, close);
        }

        protected override ITab DetermineNextItemToActivate(IList<ITab> list, int lastIndex)
        {
            return base.DetermineNextItemToActivate(list, lastIndex);
        }

        protected override void OnActivate()
        {
            base.OnActivate();
        }

        protected override void OnActivationProcessed(ITab item, bool success)
        {
            base.OnActivationProcessed(item, success);
        }

        protected override void OnDeactivate(bool close)
        {
            if (close)
            {

            }
            base.OnDeactivate(close);
        }

        protected override ITab EnsureItem(ITab newItem)
        {
            return base.EnsureItem(newItem);
        }

        /// <summary>
        /// base.OnInitialize runs first, then Initialize subscribes and opens the home tab.
        /// Caliburn calls this once, on the shell's first activation.
        /// </summary>
        protected override void OnInitialize()
        {
            base.OnInitialize();
            Initialize();
        }

        protected override void OnViewAttached(object view, object context)
        {
            base.OnViewAttached(view, context);
        }

        protected override void OnViewLoaded(object view)
        {
            base.OnViewLoaded(view);
        }

        protected override void OnViewReady(object view)
        {
            base.OnViewReady(view);
        }

        public override void TryClose(bool? dialogResult = null)
        {
            base.TryClose(dialogResult);
        }

        #endregion
    }
}
