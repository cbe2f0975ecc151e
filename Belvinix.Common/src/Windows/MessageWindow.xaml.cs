using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Imaging;

namespace Belvinix.Common.Windows
{
	/// <summary>
	///     Interaction logic for MessageWindow.xaml
	/// </summary>
	public partial class MessageWindow : UserControl
	{
		/// <summary>
		///     Occurs when [close requested].
		/// </summary>
		public event EventHandler CloseRequested;

		/// <summary>
		///     Initializes a new instance of the <see cref="MessageWindow" /> class.
		/// </summary>
		/// <param name="title">The title of the window.</param>
		/// <param name="body">The body of the window.</param>
		/// <param name="boxText">The text in the expander box.</param>
		/// <param name="image">The image, a uri.</param>
		public MessageWindow(string title, string body, string boxText, string image)
		{
			// The named elements are null until InitializeComponent has run, so this must come
			// first.
			InitializeComponent();

			TitleBox.Text = title;
			BodyBox.Text = body;
			// The image must be a relative URI. A null string or an absolute URI throws here.
			Image.Source = new BitmapImage(new Uri(image, UriKind.Relative));

			// Null, empty or whitespace details hide the expander entirely instead of showing an
			// empty box.
			if(!string.IsNullOrWhiteSpace(boxText))
				ErrorBox.Text = boxText;
			else
				Expander.Visibility = Visibility.Collapsed;
		}

		/// <summary>
		/// There is only one button, so closing carries no result.
		/// </summary>
		private void OkButton_Click(object sender, RoutedEventArgs e)
		{
			OnCloseRequested();
		}

		/// <summary>
		///     Called when [close requested].
		/// </summary>
		protected virtual void OnCloseRequested()
		{
			var handler = CloseRequested;
			if(handler != null)
				handler(this, EventArgs.Empty);
		}
	}
}
