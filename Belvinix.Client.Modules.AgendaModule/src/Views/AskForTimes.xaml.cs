using System.Windows.Controls;

namespace Belvinix.Client.Modules.AgendaModule.Views
{
    /// <summary>
    /// Dialog content; the hosting window's DataContext is the view model.
    /// </summary>
    public partial class AskForTimes : UserControl
    {
        public AskForTimes()
        {
            InitializeComponent();
        }
    }
}
