/*
 * Creates a new shell tab view model for each request; nothing is reused.
 */
using FormalLanguages.Interfaces;
using FormalLanguages.ViewModels;

namespace FormalLanguages.Factories.Implementations
{
    public class TabFactory : ITabFactory
    {
        public ITab CreateTab()
        {
            return new ShellTabViewModel();
        }
    }
}
