using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Belvinix.Common.Classes;
using Belvinix.Common.Enumerations;
using Belvinix.Common.Interfaces.ComplexTypes;
using Belvinix.Common.Interfaces.Entities;
using Belvinix.Common.Interfaces.Entities.AgendaModule;

namespace Belvinix.Common.Interfaces.Repositories
{
    /// <summary>
    /// The agenda repository handles all the different entities that are relevant for the agenda item.
    /// </summary>
    public interface IAgendaRepository : IRepository
    {

        #region Command

        /// <summary>
        /// Set the patient for the give appointment id and persist.
        /// </summary>
        /// <param name="appointment">Entity which will be changed</param>
        /// <param name="patientId">the patient</param>
        Task SetPatientOnAppointment(IPatientAppointment appointment, int patientId);

        /// <summary>
        /// Set the patient for the give appointment id and persist.
        /// </summary>
        /// <param name="appointmentId">the corresponding appointment</param>
        /// <param name="patientId">the patient</param>
        Task SetPatientOnAppointment(int appointmentId, int patientId);

        /// <summary>
        /// Set the free comment for the give appointment id and persist.
        /// </summary>
        /// <param name="appointmentId">the corresponding appointment</param>
        /// <param name="comment">the patient</param>
        Task SetComment(int appointmentId, string comment);

        /// <summary>
        /// Set the appointment color for the corresponding appointment
        /// </summary>
        /// <param name="appointmentId">the corresponding appointment</param>
        /// <param name="color">the patient</param>
        Task SetAppointmentColor(int appointmentId, int color);

        /// <summary>
        /// Sets the times of an appointment
        /// </summary>
        /// <param name="appointmentId">the corresponding appointment</param>
        /// <param name="start">the new starting time</param>
        /// <param name="end">the new ending time</param>
        Task SetAppointmentTime(int appointmentId, TimeSpan start, TimeSpan end);

        /// <summary>
        /// Saves an IAgendaAppointmentSummary and its direct properties (doc, auth, pat)
        /// </summary>
        /// <param name="summary">The summary to save.</param>
        Task SaveAgendaSummary(IAgendaAppointmentSummary summary);

        /// <summary>
        /// Applies the given recurring appointment settings to the given staff members.
        /// All appointments will be saved and computed.
        /// New staff members can be given and removed in the recurring appointment pattern.
        /// </summary>
        /// <param name="recurringAppointment">The settings to apply.</param>
        /// <param name="staffIds">The staff members to apply with those settings.</param>
        Task ApplyRecurringAppointment(IRecurringAppointment recurringAppointment, int[] staffIds);

        /// <summary>
        /// Delete recurring appointment and their children.
        /// </summary>
        /// <param name="id">The id of the recurring appoimtnment.</param>
        Task DeleteRecurringAppointmentWithChildren(int id);

        /// <summary>
        /// Sets the reminder text.
        /// </summary>
        /// <param name="id">The id of the reminder to set.</param>
        /// <param name="text">The new text of the reminder.</param>
        Task SetReminderText(int id, string text);

        /// <summary>
        /// Updates an appointment.
        /// </summary>
        /// <param name="id"> The ID of the appointment.</param>
        /// <param name="date"> The date of the appointment.</param>
        /// <param name="start"> The start time of the appointment</param>
        /// <param name="end"> The end time of the appointment</param>
        /// <param name="staffId"> Id of the staff</param>
        /// <param name="doCopy"> Decides weather or not an appointment is to be copied</param>
        Task UpdateAppointment(int id, DateTime date, TimeSpan start,
            TimeSpan end, int staffId, bool doCopy);

        /// <summary>
        /// Ticks the appointment reminder todo with the corresponding id.
        /// </summary>
        /// <param name="appointmentReminderId">The Todo of the reminder, that should be ticked.</param>
        Task TickAppointmentReminder(int appointmentReminderId);
#endregion Command

#region Query

        #region Queries with arguments

        /// <summary>
        /// Gets the anamnesis comment of the last finished appointment.
        /// </summary>
        /// <param name="patientId">The id of the patient whose last anamnesis is sought.</param>
        /// <param name="date">The date of the appointment which should be opened.</param>
        /// <returns>The comment from the last appointment.</returns>
        Task<string> GetAnamnesisFromAppointment(int patientId, DateTime date);

        /// <summary>
        /// Retrieves the appointments of the corresponding staffs at the provided date.
        /// </summary>
        /// <param name="staffIds">The staff members.</param>
        /// <param name="date">The date in which appointments are sought.</param>
        /// <returns>The resulting appointments.</returns>
        Task<IEnumerable<IAppointment>> GetAppointmentsForStaffMembers(int[] staffIds, DateTime date);

        /// <summary>
        /// Gets all appointments, that are not of the type of group or yearly.
        /// </summary>
        /// <param name="staff">The staff member to whom is must belong to.</param>
        /// <param name="pattern">The pattern.</param>
        /// <param name="from">The from date.</param>
        /// <param name="to">The until date.</param>
        Task<IEnumerable<IAppointment>> SearchAppointment(string pattern, IStaff staff, DateTime from, DateTime to);
        
        /// <summary>
        /// Gets the appointment for edit.
        /// </summary>
        /// <param name="id">The id of the appointment.</param>
        Task<IAppointment> GetAppointmentForEdit(int id);

        /// <summary>
        /// Gets all patient appointments for a concrete patient
        /// </summary>
        /// <param name="patientId">the concrete patientd</param>
        Task<IEnumerable<IPatientAppointment>> GetAppointmentsForPatient(int patientId);
        
        /// <summary>
        /// Gets the complete appointments with more dependamts for the selected staff members at the specific day.
        /// </summary>
        /// <param name="date">The date to pick it.</param>
        /// <param name="users">The staff members to be cosidered on.</param>
        /// <param name="lang">The language laufig.</param>
        Task<IAgendaSummary> GetAgendaSummary(DateTime date, int[] users, string lang);

        /// <summary>
        /// Gets all appointment reminders for a concrete patient
        /// </summary>
        /// <param name="patientId">the concrete patientd</param>
        Task<IEnumerable<IAppointmentReminder>> GetAppointmentRemindersForPatient(int patientId);

        /// <summary>
        /// Gets all recurring appointments, that are not yet ended and are import which fll previous than 
        /// there
        /// </summary>
        /// <param name="userId">The unique identifier of the user, that is showing the list.</param>
        Task<IEnumerable<IOperationDay>> GetOperationDaysForUser(int userId);

        /// <summary>
        /// Gets a recurring appointment from database of a certain id.
        /// </summary>
        /// <param name="id">The id of the recurring appointment to be found.</param>
        Task<IRecurringAppointment> GetRecurringAppointmentForEdit(int id);

        /// <summary>
        /// Get a each staff member of a recurring appointment as a list of ids.
        /// </summary>
        /// <param name="recurringAppointmentId">
        /// The Id of the recurring appointment whose staff members are sought.
        /// </param>
        Task<IEnumerable<int>> GetStaffMembersForRecurringAppointment(int recurringAppointmentId);
        #endregion Queries with arguments

        #region Queries without arguments
        /// <summary>
        /// Loads all appointments that are on current date for the authenticated user.
        /// </summary>
        Task<IEnumerable<IAppointment>> GetTodaysAppointmentForAuthenticatedUser();

        /// <summary>
        /// Gets all appointments to a certain week.
        /// </summary>
        /// <param name="monday">The day to get the week from.</param>
        /// <param name="staffIds">The statff ids to filter this for</param>
        Task<IEnumerable<IAppointment>> GetAppointmentsForWeek(DateTime monday, int[] staffIds);

        /// <summary>
        /// Gets all patient appointments of patient that are current here.
        /// </summary>
        Task<IEnumerable<IPatientAppointment>> GetPresentPatients();

        /// <summary>
        /// Gets patient appointments for patient that are done but doesn't have a patient attached to them.
        /// </summary>
        /// <param name="patientId">The id of the patient to get the appointments for.</param>
        Task<IEnumerable<IPatientAppointment>> GetUndoneAppointmentsForPatient(int patientId);

        /// <summary>
        /// Gets all future appointment reminders in the database.
        /// </summary>
        Task<IEnumerable<IAppointmentReminder>> GetAllFutureAppointmentReminders();

        /// <summary>
        /// Get all future appointment reminders, which suit certain filters.
        /// </summary>
        /// <param name="filter">The filter to use to find appointment reminders.</param>
        Task<IEnumerable<IAppointmentReminder>> GetFilteredAppointmentReminders(IAppointmentReminderFilter filter);

        /// <summary>
        /// Returns all undone appointment reminders for a user
        /// </summary>
        /// <param name="userId">The id of the user</param>
        /// <returns>List of IAppointmentReminder</returns>
        Task<IEnumerable<IAppointmentReminder>> GetUndoneRemindersForUser(int userId);

        /// <summary>
        /// Gets all operation plannings schemata where those are stored (or newly calculated for those).
        /// </summary>
        /// <param name="userId">The unique identifier of the user, that is showing the list.</param>
        Task<IEnumerable<IOperationPlanningSchema>> GetOperationSchemataForUser(int userId);

        /// <summary>
        /// Gets all operations for a certain patient.
        /// </summary>
        /// <param name="patientId">The unique identifier of the patient.</param>
        Task<IEnumerable<IOperation>> GetOperationsForPatient(int patientId);

        #endregion Queries without arguments
#endregion Query
    }
}
