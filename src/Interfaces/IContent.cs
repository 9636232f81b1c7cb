/*
 * Describes tab content; Parrent is its only settable member, linking it to its tab.
 */
using FormalLanguages.Logic.Enums;

namespace FormalLanguages.Interfaces
{
    public interface IContent
    {
        string Header { get; }
        string TabPath { get; }
        string TabSign { get; }
        ITab Parrent { get; set; }
        bool IsHome { get; }
        TabType Type { get; }
    }
}
