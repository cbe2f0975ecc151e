/*
 * The XAML binds to whatever view model the constructor receives, which is set as the data
 * context.
 */
using System.Windows.Controls;
using Belvinix.Client.Modules.UserModule.ViewModels;

namespace Belvinix.Client.Modules.UserModule.Views
{
    public partial class TodoDetail : UserControl
    {
        public TodoDetail(TodoDetailVM viewModel)
        {
            InitializeComponent();
            DataContext = viewModel;
        }
    }
}
