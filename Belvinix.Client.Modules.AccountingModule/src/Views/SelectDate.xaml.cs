using System.Windows.Controls;

namespace Belvinix.Client.Modules.AccountingModule.Views
{
    public partial class SelectDate : UserControl
    {
        /// <summary>
        /// The dialog window sets the view model as the data context.
        /// </summary>
        public SelectDate()
        {
            InitializeComponent();
        }
    }
}
