using System.Windows.Controls;

namespace FormalLanguages.Views
{
    /// <summary>
    /// Logika interakcji dla klasy HomeView.xaml
    /// </summary>
    public partial class HomeView : UserControl
    {
        /// <summary>
        /// Code-behind only; InitializeComponent loads the HomeView XAML markup.
        /// </summary>
        public HomeView()
        {
            InitializeComponent();
        }
    }
}
