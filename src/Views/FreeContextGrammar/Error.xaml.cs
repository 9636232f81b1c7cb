using System.Windows.Controls;

namespace FormalLanguages.Views.FreeContextGrammar
{
    /// <summary>
    /// Logika interakcji dla klasy Error.xaml
    /// </summary>
    public partial class Error : UserControl
    {
        /// <summary>
        /// Code-behind only; InitializeComponent loads this Error XAML markup.
        /// </summary>
        public Error()
        {
            InitializeComponent();
        }
    }
}
