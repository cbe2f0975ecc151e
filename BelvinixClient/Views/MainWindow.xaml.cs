using System.Windows;

namespace Belvinix.Client.Views
{
    /// <summary>
    /// The shell: header, navigation, main and footer regions.
    /// </summary>
    public partial class MainWindow : Window
    {
        public MainWindow()
        {
            InitializeComponent();
        }
    }
}
