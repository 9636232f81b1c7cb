using System.Windows.Controls;

namespace FormalLanguages.Views.FreeContextGrammar
{
    /// <summary>
    /// Logika interakcji dla klasy FormalGrammar.xaml
    /// </summary>
    public partial class FormalGrammar : UserControl
    {
        /// <summary>
        /// Code-behind only; InitializeComponent loads the FormalGrammar XAML markup.
        /// </summary>
        public FormalGrammar()
        {
            InitializeComponent();
        }
    }
}
