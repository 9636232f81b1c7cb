using System.Windows.Controls;

namespace FormalLanguages.Views.FreeContextGrammar
{
    /// <summary>
    /// Logika interakcji dla klasy BNFHelp.xaml
    /// </summary>
    public partial class BNFHelp : UserControl
    {
        /// <summary>
        /// Code-behind only; InitializeComponent loads the BNFHelp XAML markup.
        /// </summary>
        public BNFHelp()
        {
            InitializeComponent();
        }
    }
}
