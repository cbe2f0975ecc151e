using System.Threading.Tasks;
using Belvinix.Client.Modules.ConsultationOphtModule.ViewModels;
using Belvinix.Client.Modules.ConsultationOphtModule.Views;
using Belvinix.Common.Enumerations;
using Belvinix.Common.Interfaces.ComplexTypes;
using Belvinix.Common.Interfaces.Entities;
using Belvinix.Common.Interfaces.Repositories;
using Belvinix.Common.Interfaces.Services;
using Belvinix.Common.Language;
using Belvinix.Common.Ninject;
using Belvinix.Common.Services;

namespace Belvinix.Client.Modules.ConsultationOphtModule.ChildWindowService
{
    /// <summary>
    /// Opens the consultation's dialogs as child windows of the main window, and turns each
    /// dialog's closing into the completion of a returned task.
    /// </summary>
    public class OphtChildWindowService : IOphtChildWindowService
    {
        public Task<IOphtKeratometry> DisplayKeratometryDetail(FormModeType formMode, IOphtKeratometry edit,
            IConsultationRepository repository)
        {
            var childWindowService = BelvinixInject.Get<IChildWindowService>();
            // The task completes only from the CloseRequested handler, so a window closed any
            // other way leaves it pending.
            var tcs = new TaskCompletionSource<IOphtKeratometry>();
            var view = new KeratometryDetail();
            var viewModel = new KeratometryDetailVM(formMode, edit, repository);
            var window = new BelvinixWindow(childWindowService.MainWindow, view, viewModel);
            window.Show();
            viewModel.CloseRequested += (s, e) =>
            {
                // Only an explicit true result returns the edited measurement; false or no result
                // returns null.
                if (e.DialogResult.HasValue && e.DialogResult.Value)
                {
                    tcs.TrySetResult(viewModel.Keratometry);
                }
                else
                {
                    tcs.TrySetResult(null);
                }
                // The result is set before Close, so awaiting code resumes with the value even if
                // closing raises further events.
                window.Close();
            };
            return tcs.Task;
        }

        public Task<bool> ImportData()
        {
            var tcs = new TaskCompletionSource<bool>();
            var view = new DataSelection();
            var viewModel = BelvinixInject.Get<DataSelectionVM>();
            var childWindowService = BelvinixInject.Get<IChildWindowService>();
            var window = new BelvinixWindow(childWindowService.MainWindow, view, viewModel);
            window.Show();
            viewModel.CloseRequested += (s, e) =>
            {
                // SetResult throws if CloseRequested fires a second time; the keratometry dialog
                // uses TrySetResult and tolerates that.
                tcs.SetResult(viewModel.WasActionTaken);
                window.Close();
            };
            // Called after the handler is attached, so a close raised during navigation still
            // completes the task.
            viewModel.OnNavigatedTo(null);
            return tcs.Task;
        }

        public Task<IDeviceInfo> ExportData()
        {
            var tcs = new TaskCompletionSource<IDeviceInfo>();
            var childWindowService = BelvinixInject.Get<IChildWindowService>();
            var view = new DeviceExport();
            var viewModel = BelvinixInject.Get<DeviceExportVM>();
            var window = new BelvinixWindow(childWindowService.MainWindow, view, viewModel);
            window.Show();
            viewModel.CloseRequested += (s, e) => { window.Close(); };
            // Completes on Closed rather than CloseRequested, so closing the window directly also
            // yields a result; TrySetResult ignores repeats.
            window.Closed += (s, e) => { tcs.TrySetResult(viewModel.Result); };
            viewModel.OnNavigatedTo(null);

            return tcs.Task;
        }

        public Task<IService> SelectInjection()
        {
            return BelvinixInject.Get<IChildWindowService>().MakeChildWindow<IService, SelectDrug, SelectInjectionVM>();
        }

        public Task<IService> SelectDrop()
        {
            return BelvinixInject.Get<IChildWindowService>().MakeChildWindow<IService, SelectDrug, SelectDropVM>();
        }

        public Task EditConsultation(IOphtConsultation consultation, IAuthService authService)
        {
            var tcs = new TaskCompletionSource<object>();
            var view = new EditDetail();
            var viewModel = new EditDetailVM(consultation, authService);
            var window = new BelvinixWindow(BelvinixInject.Get<IChildWindowService>().MainWindow, view, viewModel,
                BelvinixInject.Get<Strings>().Addendum);
            window.Show();
            // Completes with null and carries no value; callers only learn that the dialog closed.
            viewModel.CloseRequested += (s, e) => { tcs.SetResult(null); window.Close(); };
            return tcs.Task;
        }
    }
}
