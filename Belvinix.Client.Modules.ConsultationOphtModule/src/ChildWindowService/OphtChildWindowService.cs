/*
 * Opens the consultation module's modal windows and turns each outcome into a task result. Most
 * methods hand a view and its view model to BelvinixWindow.Open or the shared child-window
 * service, which maps the close to a value. ExportData wires its own window and completes from the
 * view model on close.
 */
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
    public class OphtChildWindowService : IOphtChildWindowService
    {
        /// <summary>
        /// Only an explicit true result returns the edited measurement; false or no result (the
        /// window closed by its icon) returns null.
        /// </summary>
        public Task<IOphtKeratometry> DisplayKeratometryDetail(FormModeType formMode, IOphtKeratometry edit,
            IConsultationRepository repository)
        {
            var viewModel = new KeratometryDetailVM(formMode, edit, repository);
            return BelvinixWindow.Open(new KeratometryDetail(), viewModel, result => result == true ? viewModel.Keratometry : null);
        }

        public Task<bool> ImportData()
        {
            var viewModel = BelvinixInject.Get<DataSelectionVM>();
            // The dialog result is ignored; success is whatever the view model recorded in
            // WasActionTaken.
            return BelvinixWindow.Open(new DataSelection(), viewModel, result => viewModel.WasActionTaken);
        }

        public Task<IDeviceInfo> ExportData()
        {
            // Completed from the Closed handler, so the task finishes however the window is
            // closed, with viewModel.Result read at that moment.
            var tcs = new TaskCompletionSource<IDeviceInfo>();
            var childWindowService = BelvinixInject.Get<IChildWindowService>();
            var view = new DeviceExport();
            var viewModel = BelvinixInject.Get<DeviceExportVM>();
            var window = new BelvinixWindow(childWindowService.MainWindow, view, viewModel);
            window.Show();
            // The view model has no handle on the window, so this handler relays its close
            // request.
            viewModel.CloseRequested += (s, e) => { window.Close(); };
            window.Closed += (s, e) => { tcs.TrySetResult(viewModel.Result); };
            // Called with no navigation parameter, only after the window is shown.
            viewModel.OnNavigatedTo(null);

            return tcs.Task;
        }

        public Task<IService> SelectInjection()
        {
            // Injection and drop selection share the SelectDrug view and differ only in the view
            // model.
            return BelvinixInject.Get<IChildWindowService>().MakeChildWindow<IService, SelectDrug, SelectInjectionVM>();
        }

        public Task<IService> SelectDrop()
        {
            return BelvinixInject.Get<IChildWindowService>().MakeChildWindow<IService, SelectDrug, SelectDropVM>();
        }

        public Task EditConsultation(IOphtConsultation consultation, IAuthService authService)
        {
            // The mapping discards the result, so the task only signals that the editor closed;
            // the localized Addendum string is passed as the extra argument.
            return BelvinixWindow.Open(new EditDetail(), new EditDetailVM(consultation, authService), result => (object)null,
                BelvinixInject.Get<Strings>().Addendum);
        }
    }
}
