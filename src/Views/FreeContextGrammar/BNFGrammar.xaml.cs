using System.Windows.Controls;

namespace FormalLanguages.Views.FreeContextGrammar
{
    /// <summary>
    /// Logika interakcji dla klasy BNFGrammar.xaml
    /// </summary>
    public partial class BNFGrammar : UserControl
    {
        /// <summary>
        /// Code-behind only; InitializeComponent loads the BNFGrammar XAML markup.
        /// </summary>
        public BNFGrammar()
        {
            InitializeComponent();
        }
    }
}
