/*
 * Declares the one way the shell obtains a new tab object.
 */
using FormalLanguages.Interfaces;

namespace FormalLanguages.Factories
{
    public interface ITabFactory
    {
        ITab CreateTab();
    }
}
