/*
 * Opens accounting dialogs as child windows of the main window and hands each dialog's outcome
 * back as a task. Every dialog method follows one sequence: build the view model and view, wrap
 * them in a BelvinixWindow owned by the main window, hook completion of a TaskCompletionSource,
 * then show the window, set its DataContext and call OnNavigatedTo(null). The task is completed
 * later from an event handler, so callers await it rather than block. ShowPdfAsync instead
 * downloads an invoice's PDFs and writes each to a freshly named file before opening it.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;
using System.Windows;
using Common.Extensions;
using Belvinix.Client.Modules.AccountingModule.Views;
using Belvinix.Common.Classes;
using Belvinix.Common.Enumerations;
using Belvinix.Common.Interfaces.Entities;
using Belvinix.Common.Interfaces.Repositories;
using Belvinix.Common.Interfaces.Services;
using Belvinix.Common.Ninject;
using Belvinix.Common.Services;
using Belvinix.Common.ViewModel;

namespace Belvinix.Client.Modules.AccountingModule.ChildWindowService
{
	public class AccountingChildWindowSerivce : IAccountingChildWindowService
	{
		/// <summary>
		/// Folder name under the roaming application-data directory where downloaded PDFs are
		/// written.
		/// </summary>
		private const string SubPath = "Pdf";

		public Task ShowInvoiceHistory(int invoiceId)
		{
			IChildWindowService windowService = BelvinixInject.Get<IChildWindowService>();
			TaskCompletionSource<object> tcs = new TaskCompletionSource<object>();

			var vm = new Belvinix.Client.Modules.AccountingModule.ViewModels.InvoiceHistoryVM(invoiceId);
			var view = new InvoiceHistory(vm);

			var window = new BelvinixWindow(windowService.MainWindow, view, vm, "");
			// Completes on the window's Closed event, so this task finishes however the window is
			// closed, and its result is always null.
			window.Closed += (s, e) => tcs.TrySetResult(null);

			// Lets the view model close its own window, which in turn fires Closed above.
			vm.CloseRequested += (s, e) => window.Close();

			window.Show();
			window.DataContext = vm;
			vm.OnNavigatedTo(null);

			return tcs.Task;
		}

		public Task<SideTypeResult> SelectSide()
		{
			IChildWindowService windowService = BelvinixInject.Get<IChildWindowService>();
			TaskCompletionSource<SideTypeResult> tcs = new TaskCompletionSource<SideTypeResult>();

			var vm = new Belvinix.Client.Modules.AccountingModule.ViewModels.SelectSideVM();
			var view = new SelectSide(vm);

			var window = new BelvinixWindow(windowService.MainWindow, view, vm, "");

			// Unlike ShowInvoiceHistory, this task completes only when the view model raises
			// CloseRequested, carrying whatever Result holds at that moment; TrySetResult ignores
			// a second raise instead of throwing.
			vm.CloseRequested += (s, e) =>
			{
				window.Close();
				tcs.TrySetResult(vm.Result);
			};

			window.Show();
			window.DataContext = vm;
			vm.OnNavigatedTo(null);

			return tcs.Task;
		}

		public Task<IInvoice> SelectInvoice()
		{
			IChildWindowService windowService = BelvinixInject.Get<IChildWindowService>();
			TaskCompletionSource<IInvoice> tcs = new TaskCompletionSource<IInvoice>();

			// Resolved through the container rather than constructed directly, unlike the other
			// dialogs' view models.
			var vm = BelvinixInject.Get<Belvinix.Client.Modules.AccountingModule.ViewModels.SelectInvoiceVM>();
			var view = new SelectInvoice(vm);

			var window = new BelvinixWindow(windowService.MainWindow, view, vm, "");

			vm.CloseRequested += (s, e) =>
			{
				window.Close();
				tcs.TrySetResult(vm.Result);
			};

			window.Show();
			window.DataContext = vm;
			vm.OnNavigatedTo(null);

			return tcs.Task;
		}

		public Task<bool?> AskForStatisticsPassword(int doctorId)
		{
			IChildWindowService windowService = BelvinixInject.Get<IChildWindowService>();
			// The answer has three states: true or false from vm.Result, or null when DoCancel is
			// set.
			var tcs = new TaskCompletionSource<bool?>();

			var vm = new Belvinix.Client.Modules.AccountingModule.ViewModels.StatisticsPasswordVM(doctorId, BelvinixInject.Get<IUserRepository>());
			var view = new StatisticsPassword();

			var window = new BelvinixWindow(windowService.MainWindow, view, vm, "");

			vm.CloseRequested += (s, e) =>
			{
				window.Close();
				// Cancel answers null, which leaves the statistic's password loop.
				tcs.TrySetResult(vm.DoCancel ? (bool?)null : vm.Result);
			};

			window.Show();
			window.DataContext = vm;
			vm.OnNavigatedTo(null);

			return tcs.Task;
		}

        public Task<DateTime?> SelectDate(IEnumerable<DateTime> choices)
        {
            IChildWindowService windowService = BelvinixInject.Get<IChildWindowService>();
            var tcs = new TaskCompletionSource<DateTime?>();

            var vm = new Belvinix.Client.Modules.AccountingModule.ViewModels.SelectDateVM(choices, BelvinixInject.Get<ILanguageService>());
            var view = new SelectDate();

            var window = new BelvinixWindow(windowService.MainWindow, view, vm, "");

            vm.CloseRequested += (s, e) =>
            {
                // Here the result is recorded before the window closes, the reverse order of the
                // other dialogs.
                tcs.TrySetResult(vm.SelectedDate);
                window.Close();
            };

            window.Show();
            window.DataContext = vm;
            vm.OnNavigatedTo(null);

            return tcs.Task;
        }

		public async Task ShowPdfAsync(int invoiceId, IAccountingRepository accountingRepository)
		{
			// Each element of files is written out as the bytes of one PDF below.
			var files = await BelvinixInject.Get<IFileTransferService>().DownloadPdf(invoiceId);

		    foreach (var file in files)
		    {
		        // Every file gets its own new name, so several PDFs for one invoice open side by
		        // side instead of overwriting one another.
		        var tempPdf = GetTemporaryFileInfo();
		        // Creates the Pdf folder on first use; File.WriteAllBytes throws
		        // DirectoryNotFoundException when the folder is missing.
		        if (tempPdf.Directory != null && !tempPdf.Directory.Exists)
		        {
		            tempPdf.Directory.Create();
		        }
		        File.WriteAllBytes(tempPdf.FullName, file);
                BelvinixInject.Get<IOfficeSuiteHandler>().OpenFileFaF(tempPdf);
            }
		}

		private FileInfo GetTemporaryFileInfo()
		{
			var path = Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData), SubPath);
			FileInfo tempPdf;
			// Draws new GUID-based names, such as a guid followed by .pdf inside the Pdf folder,
			// until one does not exist yet.
			do
			{
				tempPdf = new FileInfo(Path.Combine(path, "{0}{1}".F(System.Guid.NewGuid(), ".pdf")));
			}
			while (tempPdf.Exists);
			return tempPdf;
		}

        public Task<IInvoiceStatus> ShowManualStatusChange(InvoiceStatusType type)
        {
            var windowService = BelvinixInject.Get<IChildWindowService>();
            var tcs = new TaskCompletionSource<IInvoiceStatus>();

            var vm = new Belvinix.Client.Modules.AccountingModule.ViewModels.ChangeInvoiceStatusVM(type);
            var view = new Belvinix.Client.Modules.AccountingModule.Views.ChangeInvoiceStatus();

            var window = new BelvinixWindow(windowService.MainWindow, view, vm, "");

            // Completes with vm.InvoiceStatus once the view model asks to close.
            vm.CloseRequested += (s, e) =>
            {
                window.Close();
                tcs.TrySetResult(vm.InvoiceStatus);
            };

            window.Show();
            window.DataContext = vm;
            vm.OnNavigatedTo(null);

            return tcs.Task;
        }
    }
}
