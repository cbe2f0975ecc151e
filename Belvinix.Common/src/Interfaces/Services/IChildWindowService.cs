/*
 * Declares the dialogs the UI uses for success, error, plain message and confirmation windows,
 * plus generic child windows that return a typed result. Several come as a blocking and a
 * Task-returning pair, while the yes/no style prompts are async only. MainWindow is settable, so
 * the owning window can be assigned from outside.
 */
using System;
using System.Threading.Tasks;
using System.Windows;
using Common.Enums;
using Belvinix.Common.Classes;

namespace Belvinix.Common.Interfaces.Services
{
    public interface IChildWindowService
    {
        Window MainWindow { get; set; }

        void ShowSuccessWindow(string title, string body);
        Task ShowSuccessWindowAsync(string title, string body);

        /// <summary>
        /// Every parameter of the synchronous error window is optional, unlike the async form,
        /// where title and body must be passed; meaning defaults to LogLevel.Error.
        /// </summary>
        void ShowErrorWindow(string title = null, string body = null, Exception ex = null, LogLevel meaning = LogLevel.Error);
        Task ShowErrorWindowAsync(string title, string body, Exception ex = null, LogLevel meaning = LogLevel.Error);

        void ShowMessageWindow(string title, string body);
        Task ShowMessageWindowAsync(string title, string body);
        Task<bool> ShowYesNoWindowAsync(string title, string body);

        void ShowLoadingErrorWindow(Exception ex, LogLevel meaning = LogLevel.Error);
        Task ShowLoadingErrorWindowAsync(Exception ex, LogLevel meaning = LogLevel.Error);

        void ShowSavingErrorWindow(Exception err, LogLevel meaning = LogLevel.Error);
        Task ShowSavingErrorWindowAsync(Exception err, LogLevel meaning = LogLevel.Error);
        Task<bool> ShowResetYesNoWindowAsync();
        /// <summary>
        /// The nullable return type allows a result with no InterceptNavigationAnswer value.
        /// </summary>
        Task<InterceptNavigationAnswer?> ShowInterceptNavigationWindowAsync();
        void ShowGenericValidationError();
        Task ShowGenericValidationErrorAsync();

        Task<bool> ShowReallyDeleteWindowAsync();

        /// <summary>
        /// The view, view model and result types are chosen by the caller; title is optional and
        /// defaults to null.
        /// </summary>
        Task<TResult> MakeChildWindow<TResult, TView, TViewModel>(string title = null);
        Task<DateTime?> GetDateTime();
    }
}
