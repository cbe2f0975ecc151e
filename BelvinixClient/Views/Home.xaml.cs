using System.Windows.Controls;

namespace Belvinix.Client.Views
{
    /// <summary>
    /// The home screen: its regions hold the modules' home panels.
    /// </summary>
    public partial class Home : UserControl
    {
        public Home()
        {
            InitializeComponent();
        }
    }
}
