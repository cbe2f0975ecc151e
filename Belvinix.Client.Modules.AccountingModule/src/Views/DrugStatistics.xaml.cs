/*
 * Code-behind for the drug statistics view: Ninject builds it through the marked constructor, with
 * DrugStatisticsVM as the binding source.
 */
using System.Windows.Controls;
using Belvinix.Client.Modules.AccountingModule.ViewModels;
using Ninject;

namespace Belvinix.Client.Modules.AccountingModule.Views
{
	public partial class DrugStatistics: UserControl
	{
		[Inject]
		public DrugStatistics (DrugStatisticsVM vm)
		{
			InitializeComponent();
			DataContext = vm;
		}
	}
}
