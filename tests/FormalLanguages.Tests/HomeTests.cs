/*
 * Checks that the home page, shown inside a shell tab, asks through the event aggregator for the
 * regular-grammar tool and names its own tab. The test class subscribes itself, so the published
 * MsgOpenTab lands in the received field.
 */
using Caliburn.Micro;
using FormalLanguages.Logic.Enums;
using FormalLanguages.Logic.Events;
using FormalLanguages.ViewModels;
using Xunit;

namespace FormalLanguages.Tests
{
    public class HomeTests : IHandle<MsgOpenTab>
    {
        private MsgOpenTab received;

        /// <summary>
        /// EventAggregator reaches this class through its IHandle&lt;MsgOpenTab&gt; interface.
        /// </summary>
        void IHandle<MsgOpenTab>.Handle(MsgOpenTab _message)
        {
            received = _message;
        }

        [Fact]
        public void HomeButtonAsksForTheToolWithItsOwnTab()
        {
            var eventAggregator = new EventAggregator();
            eventAggregator.Subscribe(this);
            var tab = new ShellTabViewModel();
            tab.Initialize(new HomeViewModel(eventAggregator));

            ((HomeViewModel)tab.ContentSource).OpenRegularGrammarTab();

            Assert.Equal(TabType.RegularGrammar, received.ToProcess);
            Assert.Same(tab, received.CurrentTab);
            Assert.True(received.CurrentTab.IsHome);
        }
    }
}
