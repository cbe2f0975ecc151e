using System;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Input;
using Belvinix.Common.Interfaces.Services;
using Belvinix.Common.Ninject;
using Belvinix.Common.ViewModel;

namespace Belvinix.Common.Services
{
    /// <summary>
    /// Interaction logic for BelvinixWindow.xaml
    /// </summary>
    public partial class BelvinixWindow : Window
    {
        #region Constructor

        /// <summary>
        /// Unlike the dialog window, this leaves the owner enabled. The view model becomes the
        /// window's DataContext, and the view inherits it unless it sets its own.
        /// </summary>
        public BelvinixWindow(Window owner, FrameworkElement view, ViewModelBase viewModel, String title = null)
        {
            InitializeComponent();
            Owner = owner;
            WindowContent.Content = view;
            DataContext = viewModel;
            Title = title;
        }

        /// <summary>
        /// Shows the view in a window over the main window, then loads its view model; the task
        /// completes with the answer to the dialog result once the window closes, also through its
        /// close icon (the result is null then).
        /// </summary>
        public static Task<TResult> Open<TResult>(FrameworkElement view, ViewModelBase viewModel, Func<bool?, TResult> answer, String title = null)
        {
            var tcs = new TaskCompletionSource<TResult>();
            bool? dialogResult = null;
            var window = new BelvinixWindow(BelvinixInject.Get<IChildWindowService>().MainWindow, view, viewModel, title);
            viewModel.CloseRequested += (s, e) =>
            {
                dialogResult = e.DialogResult;
                window.Close();
            };
            window.Closed += (s, e) => tcs.TrySetResult(answer(dialogResult));
            window.Show();
            viewModel.OnNavigatedTo(null);
            return tcs.Task;
        }

        #endregion

        #region Event Handling

        /// <summary>
        /// The close icon closes the window; there is no owner state to restore.
        /// </summary>
        private void Image_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            Close();
        }

        /// <summary>
        /// DragMove throws unless the left button is pressed, hence the check.
        /// </summary>
        private void UIElement_OnMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            if (e.ChangedButton == MouseButton.Left)
                DragMove();
        }

        #endregion
    }
}
