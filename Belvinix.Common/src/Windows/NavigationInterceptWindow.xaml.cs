using System;
using System.Windows;
using System.Windows.Controls;
using Belvinix.Common.Classes;
using Belvinix.Common.Language;

namespace Belvinix.Common.Windows
{
	/// <summary>
	///     Interaction logic for NavigationInterceptWindow.xaml
	/// </summary>
	public partial class NavigationInterceptWindow : UserControl
	{
		/// <summary>
		///     Occurs when [close requested].
		/// </summary>
		public event EventHandler CloseRequested;

		/// <summary>
		///     Initializes a new instance of the <see cref="NavigationInterceptWindow" /> class.
		/// </summary>
		public NavigationInterceptWindow()
		{
			// The shared Strings instance is also the DataContext, so bindings in this view
			// resolve against it, not against the control.
			Strings = Strings.Singleton;
			InitializeComponent();
			DataContext = Strings;
		}

		/// <summary>
		///     Gets the localized strings.
		/// </summary>
		/// <value>
		///     The strings.
		/// </value>
		public Strings Strings { get; }

		/// <summary>
		///     Gets the result of the intercepting.
		/// </summary>
		/// <value>
		///     The result.
		/// </value>
		public InterceptNavigationAnswer? Result { get; private set; }

		private void SaveAndContinueButton_Click(object sender, RoutedEventArgs e)
		{
			// Each button sets Result before raising CloseRequested, so handlers can read it.
			// Result stays null if the host closes the view any other way.
			Result = InterceptNavigationAnswer.SaveAndContinue;
			OnCloseRequested();
		}

		private void RejectChangesButton_Click(object sender, RoutedEventArgs e)
		{
			// The answer is only recorded here. Discarding the changes is left to the caller.
			Result = InterceptNavigationAnswer.RejectAndContinue;
			OnCloseRequested();
		}

		private void GoBackButton_Click(object sender, RoutedEventArgs e)
		{
			Result = InterceptNavigationAnswer.GoBack;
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
