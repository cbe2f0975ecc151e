using System;
using System.Windows;
using System.Windows.Controls;

namespace Belvinix.Common.Windows
{
	/// <summary>
	///     Interaction logic for YesNoWindow.xaml
	/// </summary>
	public partial class YesNoWindow : UserControl
	{
		/// <summary>
		///     Initializes a new instance of the <see cref="YesNoWindow" /> class.
		/// </summary>
		/// <param name="title">The title of the window.</param>
		/// <param name="body">The body of the window.</param>
		public YesNoWindow(string title, string body)
		{
			// TitleBox and BodyBox are null until InitializeComponent has run.
			InitializeComponent();
			TitleBox.Text = title;
			BodyBox.Text = body;
		}

		/// <summary>
		///     Gets the answer of the user.
		/// </summary>
		/// <value>
		///     The answer.
		/// </value>
		public bool Answer { get; private set; }

		/// <summary>
		///     Occurs when [close requested].
		/// </summary>
		public event EventHandler CloseRequested;

		private void YesButton_Click(object sender, RoutedEventArgs e)
		{
			// Answer starts as false, so a view closed without a button reads the same as No.
			Answer = true;
			OnCloseRequested();
		}

		private void NoButton_Click(object sender, RoutedEventArgs e)
		{
			// Set explicitly so the result does not depend on the default value.
			Answer = false;
			OnCloseRequested();
		}

		/// <summary>
		///     Called when [close requested].
		/// </summary>
		protected virtual void OnCloseRequested()
		{
			// Copying the handler first means an unsubscribe between the check and the call cannot
			// cause a null reference.
			var handler = CloseRequested;
			if(handler != null)
				handler(this, EventArgs.Empty);
		}
	}
}
