using System.Windows.Controls;

namespace FormalLanguages.Views
{
    /// <summary>
    /// Logika interakcji dla klasy FreeContextGrammarView.xaml
    /// </summary>
    public partial class FreeContextGrammarView : UserControl
    {
        /// <summary>
        /// Code-behind only; InitializeComponent loads the FreeContextGrammarView XAML markup.
        /// </summary>
        public FreeContextGrammarView()
        {
            InitializeComponent();
        }
    }
}
