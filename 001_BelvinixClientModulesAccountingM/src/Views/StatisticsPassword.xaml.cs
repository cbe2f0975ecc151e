using System.Windows.Controls;

namespace Belvinix.Client.Modules.AccountingModule.Views
{
    public partial class StatisticsPassword : UserControl
    {
        /// <summary>
        /// The dialog window sets the view model as the data context.
        /// </summary>
        public StatisticsPassword()
        {
            InitializeComponent();
        }
    }
}
