using System;
using System.Windows;
using System.Windows.Controls;
using Belvinix.Common.Interfaces.Services;
using Belvinix.Common.Language;
using Ninject;

namespace Belvinix.Common.Windows
{
	/// <summary>
	///     Interaction logic for DatePickWindow.xaml
	/// </summary>
	public partial class DatePickWindow : UserControl
	{
		/// <summary>
		///     the (injected) language service
		/// </summary>
		public ILanguageService LanguageService { get; set; }

		/// <summary>
		/// the result of the window
		/// </summary>
		public DateTime? Result { get; set; }

		/// <summary>
		///     Occurs when [close requested].
		/// </summary>
		public event EventHandler CloseRequested;

		/// <summary>
		///     Initializes a new instance of the <see cref="DatePickWindow" /> class.
		/// </summary>
		/// <param name="languageService">The language service.</param>
		/// <param name="owner">The owner window.</param>
		[Inject]
		public DatePickWindow(ILanguageService languageService, Window owner)
		{
			// The owner argument is never stored; only the language service is kept, and it is set
			// before the view is built.
			LanguageService = languageService;
			InitializeComponent();
		}

		/// <summary>
		///     Initializes a new instance of the <see cref="DatePickWindow" /> class.
		/// </summary>
		public DatePickWindow()
		{
			// Without injection, a language service is created here and fixed to "de-CH".
			LanguageService = new LanguageService();
			LanguageService.ChangeLanguage("de-CH");
			InitializeComponent();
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

		/// <summary>
		/// Result already holds the calendar selection through the two-way binding, so OK only asks
		/// the host to close.
		/// </summary>
		private void OkButton_Click(object sender, RoutedEventArgs e)
		{
			OnCloseRequested();
		}

		private void CancelButton_Click(object sender, RoutedEventArgs e)
		{
			// Cancel clears Result, so the caller sees null, the same as when no date was picked.
			Result = null;
			OnCloseRequested();
		}
	}
}
