using System.Windows.Controls;

namespace FormalLanguages.Views.FreeContextGrammar
{
    /// <summary>
    /// Logika interakcji dla klasy FormalHelp.xaml
    /// </summary>
    public partial class FormalHelp : UserControl
    {
        /// <summary>
        /// Code-behind only; InitializeComponent loads the FormalHelp XAML markup.
        /// </summary>
        public FormalHelp()
        {
            InitializeComponent();
        }
    }
}
