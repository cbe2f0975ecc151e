/*
 * Code-behind for the invalid-invoices view: Ninject calls the [Inject]-marked constructor, which
 * loads the XAML and binds it to InvalidVM.
 */
using System.Windows.Controls;
using Belvinix.Client.Modules.AccountingModule.ViewModels;
using Ninject;

namespace Belvinix.Client.Modules.AccountingModule.Views
{
	
	
	public partial class Invalid: UserControl
	{
		[Inject]
		public Invalid(InvalidVM vm)
		{
			InitializeComponent();
			DataContext = vm;
		}

        public Invalid()
        {
            
        }

      
    }
}
