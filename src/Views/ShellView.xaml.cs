using System.Windows;

namespace FormalLanguages.Views
{
    /// <summary>
    /// Logika interakcji dla klasy ShellView.xaml
    /// </summary>
    public partial class ShellView : Window
    {
        /// <summary>
        /// Only loads the XAML layout; this class adds no logic.
        /// </summary>
        public ShellView()
        {
            InitializeComponent();
        }
    }
}
