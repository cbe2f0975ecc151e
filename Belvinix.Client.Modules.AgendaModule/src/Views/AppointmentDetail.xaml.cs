using System.Windows.Controls;

namespace Belvinix.Client.Modules.AgendaModule.Views
{
    /// <summary>
    /// Dialog content; the hosting window's DataContext is the view model.
    /// </summary>
    public partial class AppointmentDetail : UserControl
    {
        public AppointmentDetail()
        {
            InitializeComponent();
        }
    }
}
