using System.Windows.Controls;

namespace FormalLanguages.Views
{
    /// <summary>
    /// Logika interakcji dla klasy RegularGrammarView.xaml
    /// </summary>
    public partial class RegularGrammarView : UserControl
    {
        /// <summary>
        /// Code-behind only; InitializeComponent loads the RegularGrammarView XAML markup.
        /// </summary>
        public RegularGrammarView()
        {
            InitializeComponent();
        }
    }
}
