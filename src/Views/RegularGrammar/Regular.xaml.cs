using System.Windows.Controls;

namespace FormalLanguages.Views.RegularGrammar
{
    /// <summary>
    /// Logika interakcji dla klasy Regular.xaml
    /// </summary>
    public partial class Regular : UserControl
    {
        /// <summary>
        /// Only loads the XAML layout; this class adds no logic.
        /// </summary>
        public Regular()
        {
            InitializeComponent();
        }
    }
}
