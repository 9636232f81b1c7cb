/*
 * Lists the regular grammar modes: the grammar itself, its help, and Error.
 */
namespace FormalLanguages.ViewModels
{
    public enum RegularContext
    {
        Regular,
        RegularHelp,
        Error
    }
}
