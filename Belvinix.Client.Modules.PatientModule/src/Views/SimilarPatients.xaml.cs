using System.Windows.Controls;

namespace Belvinix.Client.Modules.PatientModule.Views
{
    /// <summary>
    /// A dialog's content; it takes the view model from the window that hosts it.
    /// </summary>
    public partial class SimilarPatients : UserControl
    {
        public SimilarPatients()
        {
            InitializeComponent();
        }
    }
}
