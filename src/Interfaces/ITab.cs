/*
 * A tab that receives its content through Initialize.
 */
namespace FormalLanguages.Interfaces
{
    public interface ITab
    {
        bool IsHome { get; }
        void Initialize(IContent _toSet);
    }
}
