using System.Windows.Controls;

namespace FormalLanguages.Views
{
    /// <summary>
    /// Logika interakcji dla klasy WangView.xaml
    /// </summary>
    public partial class WangView : UserControl
    {
        /// <summary>
        /// Only loads the XAML layout; this class adds no logic.
        /// </summary>
        public WangView()
        {
            InitializeComponent();
        }
    }
}
