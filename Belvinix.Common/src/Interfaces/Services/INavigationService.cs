/*
 * Declares one method per application screen, mostly void calls that switch views, some taking an
 * optional id or date to preselect content. ToNewTodo is the only member that returns a Task.
 */
using System;
using System.Threading.Tasks;

namespace Belvinix.Common.Interfaces.Services
{
    public interface INavigationService
    {
        void ToHome();

        void ToTodos();

        void ToEditPatient(int? patientId = null);

        /// <summary>
        /// attachToAppointmentId is optional and nullable, so a new patient can be opened with or
        /// without an appointment id.
        /// </summary>
        void ToNewPatient(int? attachToAppointmentId = null);

        /// <summary>
        /// The date defaults to null; ToAgendaToday is a separate parameterless entry point.
        /// </summary>
        void ToAgenda(DateTime? date = null);

        void ToAgendaToday();

        void ToAppointmentReminderOverview();

        void ToNewReminder();

        void ToAgendaWithAppointment(int id);

        void ToAppointmentSearch();

        void ToAgendaWeekView();

        void ToOperationPlanning();

        void ShowSettings();

        void ToInsuranceSettings();

        void ToAgendaTextFavouriteSettings();

        void ToEditRecurring(int? id = null);

        void ToConsultationMain(int? patientId = null);

        void ToFullHistory();

        void ToRefractionHistory();

        void ToInvoiceOverview();

        void ToBookings();

        void ToDrugStatistic();

        void ToStatistic();

        void ToEditInvoice(int? id = null);

        void ToOpenInvoices();

        void ToInvalidInvoices();

        void ToSentInvoices();

        void ToRejectedInvoices();

        void ToRemindedInvoices();

        void ToPaidInvoices();

        /// <summary>
        /// Completes when the new todo's dialog closes.
        /// </summary>
        Task ToNewTodo();

        /// <summary>
        /// ToCreateReport requires an id, unlike the optional ids elsewhere here; ToPickReport
        /// takes none.
        /// </summary>
        void ToCreateReport(int id);

        void ToPickReport();
    }
}
