/*
 * Empty marker the bootstrapper resolves to pick the main view model.
 */
namespace FormalLanguages.Interfaces
{
    public interface IShell
    {
    }
}
