/*
 * Each method builds a dialog's view model, pairs it with a new view, and passes both to
 * BelvinixWindow.Open together with a function that turns the dialog result into the task's value.
 * Most view models get their dependencies from the BelvinixInject container at call time.
 * EditOperation instead uses the repositories its caller passes in. Only GetTimeSpan maps the
 * result to data; the others map it to null, so callers learn only that the dialog has closed.
 */
using System;
using System.Threading.Tasks;
using Belvinix.Client.Modules.AgendaModule.Tools;
using Belvinix.Client.Modules.AgendaModule.ViewModels;
using Belvinix.Client.Modules.AgendaModule.Views;
using Belvinix.Common.Enumerations;
using Belvinix.Common.Interfaces.Entities;
using Belvinix.Common.Interfaces.Repositories;
using Belvinix.Common.Interfaces.Services;
using Belvinix.Common.Ninject;
using Belvinix.Common.Services;
using Microsoft.Practices.Prism.PubSubEvents;

namespace Belvinix.Client.Modules.AgendaModule.ChildWindowService
{
    /// <summary>
    /// Opens the agenda dialogs over the main window; each returned task completes when its dialog
    /// closes.
    /// </summary>
    public class AgendaChildWindowService : IAgendaChildWindowService
    {
        /// <summary>
        /// New and edited appointments share the AppointmentDetail view; they differ only in which
        /// view model constructor is used, here the one taking staff, date and start time.
        /// </summary>
        public Task NewAppointment(int staffId, DateTime date, TimeSpan startTime)
        {
            var vm = new AppointmentDetailVM(staffId, date, startTime, BelvinixInject.Get<IAgendaRepository>(),
                BelvinixInject.Get<IUserRepository>(), BelvinixInject.Get<IPatientRepository>(),
                BelvinixInject.Get<IEntityFactory>(), BelvinixInject.Get<IAuthService>(),
                BelvinixInject.Get<ISettingsRepository>(), BelvinixInject.Get<IPatientChildWindowService>(),
                BelvinixInject.Get<IEventAggregator>());
            // The result is ignored, so the task carries null whatever button closed the dialog.
            return BelvinixWindow.Open(new AppointmentDetail(), vm, result => (object)null);
        }

        public Task OpenAppointmentReminderDetail(FormModeType mode, int? id)
        {
            // Mode and id go through unchanged; in Edit mode the view model reads id.Value, so an
            // edit needs a non-null id.
            var vm = new AppointmentReminderDetailVM(mode, id, BelvinixInject.Get<IAgendaRepository>(),
                BelvinixInject.Get<IEntityFactory>(), BelvinixInject.Get<ICacheRepository>(),
                BelvinixInject.Get<IPatientRepository>(), BelvinixInject.Get<IAuthService>());
            return BelvinixWindow.Open(new AppointmentReminderDetail(), vm, result => (object)null);
        }

        public Task EditAppointment(int id)
        {
            // The constructor overload that takes only the appointment id, with the same
            // dependencies as NewAppointment.
            var vm = new AppointmentDetailVM(id, BelvinixInject.Get<IAgendaRepository>(),
                BelvinixInject.Get<IUserRepository>(), BelvinixInject.Get<IPatientRepository>(),
                BelvinixInject.Get<IEntityFactory>(), BelvinixInject.Get<IAuthService>(),
                BelvinixInject.Get<ISettingsRepository>(), BelvinixInject.Get<IPatientChildWindowService>(),
                BelvinixInject.Get<IEventAggregator>());
            return BelvinixWindow.Open(new AppointmentDetail(), vm, result => (object)null);
        }

        /// <summary>
        /// Resolves to the chosen times, or null when cancelled.
        /// </summary>
        public Task<StartAndEndTime> GetTimeSpan()
        {
            var vm = BelvinixInject.Get<AskForTimesVM>();
            // Only a true dialog result yields vm.Result, which is read after the dialog has
            // closed; false or null both give null.
            return BelvinixWindow.Open(new AskForTimes(), vm, result => result == true ? vm.Result : null);
        }

        public Task EditOperation(IOperation operation, IPatientRepository patientRepository, IAgendaRepository agendaRepository, int interval)
        {
            // The caller's own repository instances are used rather than ones from the container,
            // and interval is passed through unchanged.
            var vm = new EditOperationVM(operation, patientRepository, agendaRepository, interval);
            return BelvinixWindow.Open(new EditOperation(), vm, result => (object)null);
        }
    }
}
