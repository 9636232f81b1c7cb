/*
 * Backs the Wang tab. It holds the two sides of an implication as notified string properties and,
 * on Calculate, asks the Wang engine for a reasoning tree and shows its root as the single item of
 * WangResult. It implements IContent so a tab can host it, with fixed Header and Type values and
 * an IsHome flag that defaults to false.
 */
using System.Windows.Controls;
using Caliburn.Micro;
using FormalLanguages.Logic.Wang.WangEngine.Interfaces;
using FormalLanguages.Logic.Wang.Branches.Interfaces;
using System.Linq;
using Ninject;
using System.Windows;
using FormalLanguages.Logic.Enums;
using FormalLanguages.Interfaces;

namespace FormalLanguages.ViewModels
{
    public class WangViewModel : Screen, IContent
    {
        private readonly IWangEngine wangEngine;

        private ITab parrent;
        /// <summary>
        /// Both sides start with sample formulas, so Calculate has input as soon as the tab opens.
        /// </summary>
        private string leftSideImplication = "(~p|q)&(~t|s)";
        private string rightSideImplication = "~(p&t)|(q&s)";
        private IObservableCollection<TreeViewItem> wangResult = new BindableCollection<TreeViewItem>();


        #region Propper from interface.

        private bool isHome = false;

        #endregion

        public WangViewModel(IWangEngine _wangEngine)
        {
            wangEngine = _wangEngine;
        }

        #region MVVM Pattern

        public string LeftSideImplication
        {
            get { return leftSideImplication; }
            set
            {
                leftSideImplication = value;
                NotifyOfPropertyChange(() => LeftSideImplication);
            }
        }

        public string RightSideImplication
        {
            get { return rightSideImplication; }
            set
            {
                rightSideImplication = value;
                NotifyOfPropertyChange(() => RightSideImplication);
            }
        }

        public IObservableCollection<TreeViewItem> WangResult => wangResult;
        public ITab Parrent
        {
            get => parrent;
            set => parrent = value;
        }

        public bool IsHome
        {
            get { return isHome; }
            set { isHome = value; }
        }

        public string Header => "Wang";

        public string TabPath => "";

        public TabType Type => TabType.Wang;

        public string TabSign => "G";

        #endregion

        /// <summary>
        /// Runs only when neither side is an empty string; otherwise WangResult keeps its previous
        /// tree.
        /// </summary>
        public void Calculate()
        {
            if (LeftSideImplication != "" && RightSideImplication != "")
            {
                // Clearing first keeps WangResult to exactly one root after each run.
                this.WangResult.Clear();

                IBranch resultOfCalculate = wangEngine.CreateReasoningTree(LeftSideImplication,
                    RightSideImplication);

                this.WangResult.Add(resultOfCalculate.TreeViewChild);

                // Clear and Add already raise collection notifications on the BindableCollection;
                // this PropertyChanged also makes bindings to the property itself re-read it.
                NotifyOfPropertyChange(() => WangResult);
            }
        }
    }
}
