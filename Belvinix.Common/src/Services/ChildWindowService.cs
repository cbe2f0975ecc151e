/*
 * Every dialog is built from a view that raises CloseRequested and is wrapped in a
 * BelvinixDialogWindow that gets MainWindow. The window is either shown modally or shown
 * modelessly with a task that completes on Closed. Answers are read from the view only after that
 * task completes. Error views write the exception to the log before the window is built.
 */
using System;
using System.Threading.Tasks;
using System.Windows;
using Belvinix.Common.Classes;
using Belvinix.Common.Interfaces.Services;
using Belvinix.Common.Language;
using Belvinix.Common.Ninject;
using Belvinix.Common.ViewModel;
using Belvinix.Common.Windows;
using Common.Enums;
using Common.Extensions;

namespace Belvinix.Common.Services
{
    /// <summary>
    /// Shows the message, question and picker views in a dialog window over the main window. The
    /// blocking calls wait for the dialog; the awaitable ones complete when it is closed.
    /// </summary>
    public class ChildWindowService : IChildWindowService
    {
        /// <summary>
        /// Image paths passed to MessageWindow, one for each kind of message.
        /// </summary>
        private const string ErrorImage = "Images/Error.png";
        private const string InfoImage = "Images/Info.png";
        private const string SuccessImage = "Images/Success.png";

        /// <summary>
        /// Used only by ErrorView, which logs the exception before the window is built.
        /// </summary>
        private readonly ILoggingService _loggingService;
        /// <summary>
        /// Only passed on to DatePickWindow.
        /// </summary>
        private readonly ILanguageService _languageService;
        /// <summary>
        /// Source of the localized titles and bodies of the prepared loading, saving, reset, delete
        /// and validation prompts.
        /// </summary>
        private readonly Strings _strings;

        public ChildWindowService(ILoggingService loggingService, ILanguageService languageService, Strings strings)
        {
            _loggingService = loggingService;
            _languageService = languageService;
            _strings = strings;
        }

        /// <summary>
        /// The Bootstrapper sets this to each new main window and clears it to null when the login
        /// window shows. Every dialog gets whatever it holds at that moment.
        /// </summary>
        public Window MainWindow { get; set; }

        public void ShowSuccessWindow(string title, string body)
        {
            // ShowDialog blocks until the CloseRequested handler wired in Dialog closes the
            // window.
            Dialog(new MessageWindow(title, body, null, SuccessImage), title).ShowDialog();
        }

        public Task ShowSuccessWindowAsync(string title, string body)
        {
            return ShowAsync(new MessageWindow(title, body, null, SuccessImage), title);
        }

        /// <summary>
        /// The exception is logged at the given level and its details go into the expander.
        /// </summary>
        public void ShowErrorWindow(string title, string body, Exception ex = null, LogLevel meaning = LogLevel.Error)
        {
            Dialog(ErrorView(title, body, ex, meaning), title).ShowDialog();
        }

        public Task ShowErrorWindowAsync(string title, string body, Exception ex = null, LogLevel meaning = LogLevel.Error)
        {
            // The exception is logged at once, when the view is built, not when the dialog closes.
            return ShowAsync(ErrorView(title, body, ex, meaning), title);
        }

        public void ShowMessageWindow(string title, string body)
        {
            Dialog(new MessageWindow(title, body, null, InfoImage), title).ShowDialog();
        }

        public Task ShowMessageWindowAsync(string title, string body)
        {
            return ShowAsync(new MessageWindow(title, body, null, InfoImage), title);
        }

        public async Task<bool> ShowYesNoWindowAsync(string title, string body)
        {
            var view = new YesNoWindow(title, body);
            // Awaiting the close first means Answer is read only after the user has dismissed the
            // window.
            await ShowAsync(view, title);
            return view.Answer;
        }

        public void ShowLoadingErrorWindow(Exception ex, LogLevel meaning = LogLevel.Error)
        {
            ShowErrorWindow(_strings.ErrorLoadingData, _strings.ErrorLoadingDataMessage, ex, meaning);
        }

        public Task ShowLoadingErrorWindowAsync(Exception ex, LogLevel meaning = LogLevel.Error)
        {
            return ShowErrorWindowAsync(_strings.ErrorLoadingData, _strings.ErrorLoadingDataMessage, ex, meaning);
        }

        public void ShowSavingErrorWindow(Exception err, LogLevel meaning = LogLevel.Error)
        {
            ShowErrorWindow(_strings.ErrorSavingData, _strings.ErrorSavingDataMessage, err, meaning);
        }

        public Task ShowSavingErrorWindowAsync(Exception err, LogLevel meaning = LogLevel.Error)
        {
            return ShowErrorWindowAsync(_strings.ErrorSavingData, _strings.ErrorSavingDataMessage, err, meaning);
        }

        public Task<bool> ShowResetYesNoWindowAsync()
        {
            return ShowYesNoWindowAsync(_strings.ResetWarning, _strings.ResetWarningMessage);
        }

        public async Task<InterceptNavigationAnswer?> ShowInterceptNavigationWindowAsync()
        {
            var view = new NavigationInterceptWindow();
            await ShowAsync(view, _strings.SaveChanges);
            // The result is nullable, so callers must handle a null answer.
            return view.Result;
        }

        public void ShowGenericValidationError()
        {
            ShowErrorWindow(_strings.Validation, _strings.ValidationErrorGeneric);
        }

        public Task ShowGenericValidationErrorAsync()
        {
            return ShowErrorWindowAsync(_strings.Validation, _strings.ValidationErrorGeneric);
        }

        public Task<bool> ShowReallyDeleteWindowAsync()
        {
            return ShowYesNoWindowAsync(_strings.ReallyDelete, _strings.ReallyDeleteMessage);
        }

        /// <summary>
        /// The view and its view model come from the kernel; the result is the view model's Result
        /// property when the window closes.
        /// </summary>
        public Task<TResult> MakeChildWindow<TResult, TView, TViewModel>(string title = null)
        {
            // The cast through object lets unconstrained generic types be cast. A TView that is
            // not a FrameworkElement, or a TViewModel that is not a ViewModelBase, throws
            // InvalidCastException here.
            var view = (FrameworkElement)(object)BelvinixInject.Get<TView>();
            var viewModel = (ViewModelBase)(object)BelvinixInject.Get<TViewModel>();
            // Result is found by reflection on the runtime type. If no public Result property
            // exists, GetProperty gives null and the lookup throws, and a Result of another type
            // fails the cast to TResult.
            return BelvinixWindow.Open(view, viewModel, result => (TResult)viewModel.GetType().GetProperty("Result").GetValue(viewModel), title);
        }

        public async Task<DateTime?> GetDateTime()
        {
            // MainWindow goes both to the picker and, through Dialog, to its window; the picker is
            // shown with no title.
            var view = new DatePickWindow(_languageService, MainWindow);
            await ShowAsync(view, null);
            return view.Result;
        }

        private MessageWindow ErrorView(string title, string body, Exception ex, LogLevel meaning)
        {
            // Without an exception nothing is logged, and the expander gets null.
            if (ex != null)
                _loggingService.Log(ex, meaning);
            return new MessageWindow(title, body, ex?.GenerateInfo(), ErrorImage);
        }

        /// <summary>
        /// Each of the dialog views raises CloseRequested when it is answered.
        /// </summary>
        private BelvinixDialogWindow Dialog(FrameworkElement view, string title)
        {
            var window = new BelvinixDialogWindow(MainWindow, view, title);
            // The handler is attached by reflection. A view without a public CloseRequested event
            // makes GetEvent return null and this line throws, and the event must take a plain
            // EventHandler for AddEventHandler to accept the delegate.
            view.GetType().GetEvent("CloseRequested").AddEventHandler(view, new EventHandler((s, e) => window.Close()));
            return window;
        }

        private Task ShowAsync(FrameworkElement view, string title)
        {
            // The task carries no value; it only signals that the window has closed.
            var closed = new TaskCompletionSource<object>();
            var window = Dialog(view, title);
            window.Closed += (s, e) => closed.TrySetResult(null);
            // Show returns at once, unlike ShowDialog, so the caller's await does the waiting
            // instead of a nested message loop.
            window.Show();
            return closed.Task;
        }
    }
}
