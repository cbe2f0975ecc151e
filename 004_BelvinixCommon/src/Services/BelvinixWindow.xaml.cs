using System;
using System.Windows;
using System.Windows.Input;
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
