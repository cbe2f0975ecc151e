using System.Windows.Controls;

namespace Belvinix.Client.Views
{
    /// <summary>
    /// The settings screen: one tab a settings region, filled by the navigation service.
    /// </summary>
    public partial class Settings : UserControl
    {
        public Settings()
        {
            InitializeComponent();
        }
    }
}
