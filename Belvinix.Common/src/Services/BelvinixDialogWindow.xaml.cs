/*
 * Shows a supplied view as the content of a titled window that disables its owner while it is
 * open, then re-enables and refocuses the owner once it closes. A left mouse press handled in
 * UIElement_OnMouseLeftButtonDown lets the user drag the window.
 */
using System;
using System.Windows;
using System.Windows.Input;

namespace Belvinix.Common.Services
{
    /// <summary>
    /// Interaction logic for BelvinixDialogWindow.xaml
    /// </summary>
    public partial class BelvinixDialogWindow : Window
    {
        public BelvinixDialogWindow(Window owner, FrameworkElement view, String title)
        {
            if (owner != null)
            {
                // The owner is disabled before InitializeComponent runs, so it stays inert for the
                // dialog's whole life. OnClosed undoes this, and both steps skip a null owner.
                owner.IsEnabled = false;
            }
            InitializeComponent();
            Owner = owner;
            WindowContent.Content = view;
            Title = title;
        }

        private void UIElement_OnMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            if (e.ChangedButton == MouseButton.Left)
                this.DragMove();
        }

        /// <summary>
        /// Runs on every close, so the owner is restored however the window was closed.
        /// </summary>
        protected override void OnClosed(EventArgs e)
        {
            if (Owner != null)
            {
                Owner.IsEnabled = true;
                Owner.Focus();
            }
            base.OnClosed(e);
        }
    }
}
