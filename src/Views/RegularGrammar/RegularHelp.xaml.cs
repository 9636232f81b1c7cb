using System.Windows.Controls;

namespace FormalLanguages.Views.RegularGrammar
{
    /// <summary>
    /// Logika interakcji dla klasy RegularHelp.xaml
    /// </summary>
    public partial class RegularHelp : UserControl
    {
        /// <summary>
        /// Only loads the XAML layout; this class adds no logic.
        /// </summary>
        public RegularHelp()
        {
            InitializeComponent();
        }
    }
}
