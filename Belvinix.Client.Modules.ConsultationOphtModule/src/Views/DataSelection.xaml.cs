using System.Windows.Controls;

namespace Belvinix.Client.Modules.ConsultationOphtModule.Views
{
    /// <summary>
    /// Dialog content; the hosting window's DataContext is the view model.
    /// </summary>
    public partial class DataSelection : UserControl
    {
        public DataSelection()
        {
            InitializeComponent();
        }
    }
}
