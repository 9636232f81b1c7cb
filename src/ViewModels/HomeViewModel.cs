/*
 * Acts as the content of the home tab. It reports fixed tab metadata: type Home, header "Home",
 * path data and an empty sign. Each of its three open methods publishes a message on the UI thread
 * asking for a new tab of one type. Each message also carries Parrent, which the hosting tab
 * assigns. If an open method runs before Parrent is set, the message carries null.
 */
using Caliburn.Micro;
using FormalLanguages.Interfaces;
using FormalLanguages.Logic.Enums;
using FormalLanguages.Logic.Events;

namespace FormalLanguages.ViewModels
{
    public class HomeViewModel : IContent
    {
        private IEventAggregator eventAggregator;
        private bool isHome = true;

        public HomeViewModel(IEventAggregator _eventAggregator)
        {
            eventAggregator = _eventAggregator;
            eventAggregator.Subscribe(this);
        }

        public TabType Type
        {
            get
            {
                return TabType.Home;
            }
        }

        public string Header
        {
            get
            {
                return "Home";
            }
        }

        public string TabPath
        {
            get
            {
                // Path geometry markup, using the F1 fill rule and move, line and close commands,
                // returned as the tab's path data.
                return "F1 M 66,6.00195L 78,6.00195L 78,26.251L 96,42.001L 0,42.001L 48,0.000976563L 66,15.751L 66,6.00195 Z M 12,90.3555L 12,48.002L 84,48.002L 84,90.3555L 56,90.3555L 56,71.8262L 40,71.8262L 40,90.3555L 12,90.3555 Z";
            }
        }

        public string TabSign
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

        public void OpenWangTab()
        {
            eventAggregator.PublishOnUIThread(new MsgOpenTab(TabType.Wang, Parrent));
        }

        public void OpenRegularGrammarTab()
        {
            eventAggregator.PublishOnUIThread(new MsgOpenTab(TabType.RegularGrammar, Parrent));
        }

        public void OpenFreeContextGrammarTab()
        {
            eventAggregator.PublishOnUIThread(new MsgOpenTab(TabType.ContextFreeGrammar, Parrent));
        }
    }
}
