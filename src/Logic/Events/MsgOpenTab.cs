/*
 * Carries a tab type to process together with an ITab; the constructor sets both, and both remain
 * writable through their properties.
 */
using FormalLanguages.Interfaces;
using FormalLanguages.Logic.Enums;

namespace FormalLanguages.Logic.Events
{
    public class MsgOpenTab
    {
        private TabType toProcess;
        private ITab currentTab;
        public MsgOpenTab(TabType _toProcess, ITab _currentTab)
        {
            ToProcess = _toProcess;
            CurrentTab = _currentTab;
        }

        public TabType ToProcess { get => toProcess; set => toProcess = value; }
        public ITab CurrentTab { get => currentTab; set => currentTab = value; }
    }

}
