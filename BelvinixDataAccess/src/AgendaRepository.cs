/*
 * Reads and writes the agenda's appointments, reminders, recurring series, operation days and
 * operation schemata through the base Repository helpers. Writes load one entity, change it or add
 * new ones, and end with one Save. Queries go through Appointments and Reminders, which share
 * ordering and included links. ApplyRecurringAppointment uses the static Expand to turn a series
 * into dates and creates one planning appointment per staff member and date. GetAgendaSummary
 * joins a day's appointments with the agenda configuration, the staff members and the billed
 * patients to build one column per staff member.
 */
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;
using Belvinix.Common.Data;
using Belvinix.Common.Data.ComplexTypes;
using Belvinix.Common.Data.Entities;
using Belvinix.Common.Data.Language;
using Belvinix.Common.Enumerations;
using Belvinix.Common.Extensions;
using Belvinix.Common.Language;
using Belvinix.Common.Interfaces.ComplexTypes;
using Belvinix.Common.Interfaces.Entities;
using Belvinix.Common.Interfaces.Entities.AgendaModule;
using Belvinix.Common.Interfaces.Repositories;
using Belvinix.Common.Interfaces.Services;

namespace Belvinix.DataAccess
{
    /// <summary>
    /// Appointments with their staff member and patient, reminders, recurring appointments and
    /// the planning appointments they make, operation days and schemata. A patient appointment
    /// whose Color is Red or Orange (1, 2) marks a patient who is in the practice; Green and above
    /// one who has left.
    /// </summary>
    public class AgendaRepository : Repository, IAgendaRepository
    {
        /// <summary>
        /// Read by GetAgendaSummary for the agenda's start and end time, interval and default
        /// length.
        /// </summary>
        private readonly ISettingsRepository _settingsRepository;
        /// <summary>
        /// Gives the signed-in user: its Id is stored as CreatorId on new and copied appointments,
        /// and matched against StaffId for today's own appointments.
        /// </summary>
        private readonly IAuthService _authService;

        public AgendaRepository(BelvinixContextFactory contextFactory, ISettingsRepository settingsRepository, IAuthService authService)
            : base(contextFactory)
        {
            _settingsRepository = settingsRepository;
            _authService = authService;
        }

        #region Command

        /// <summary>
        /// Sets the navigation and the foreign key together, so the tracked appointment and its
        /// Patient agree before Save writes them.
        /// </summary>
        public async Task SetPatientOnAppointment(IPatientAppointment appointment, int patientId)
        {
            appointment.Patient = await Get<IPatient>(patientId);
            appointment.PatientId = patientId;
            await Save();
        }

        /// <summary>
        /// First throws when no patient appointment has the id, so nothing is saved then; the id of
        /// a planning appointment fails here too.
        /// </summary>
        public async Task SetPatientOnAppointment(int appointmentId, int patientId)
        {
            await SetPatientOnAppointment(await LoadOne(c => c.Set<PatientAppointment>().First(a => a.Id == appointmentId)), patientId);
        }

        /// <summary>
        /// Goes through the base Change helper with the setter as its action; the appointment can
        /// be of either kind.
        /// </summary>
        public Task SetComment(int appointmentId, string comment)
        {
            return Change<Appointment>(appointmentId, a => a.Comment = comment);
        }

        public Task SetAppointmentColor(int appointmentId, int color)
        {
            return Change<Appointment>(appointmentId, a => a.Color = color);
        }

        /// <summary>
        /// Both times are set in one action, so they change together; neither is checked against
        /// the other.
        /// </summary>
        public Task SetAppointmentTime(int appointmentId, TimeSpan start, TimeSpan end)
        {
            return Change<Appointment>(appointmentId, a =>
            {
                a.StartTime = start;
                a.EndTime = end;
            });
        }

        /// <summary>
        /// A summary without Id becomes a new patient or planning appointment (by Type), created
        /// by the signed-in user; the summary gets its Id.
        /// </summary>
        public async Task SaveAgendaSummary(IAgendaAppointmentSummary summary)
        {
            Appointment appointment;
            // Id 0 marks a summary that has no row yet.
            if (summary.Id == 0)
            {
                // Any Type other than the planning value, an unknown one included, gives a patient
                // appointment.
                appointment = summary.Type == AppointmentType.PlanningAppointment.Value ? (Appointment)new PlanningAppointment() : new PatientAppointment();
                appointment.Created = DateTime.Now;
                appointment.CreatorId = _authService.AuthenticatedUser.Id;
                Add(appointment);
            }
            else
                appointment = await LoadOne(c => c.Set<Appointment>().First(a => a.Id == summary.Id));
            appointment.StaffId = summary.StaffId;
            // Only the day is stored, which the exact date comparisons of the queries below rely
            // on.
            appointment.Date = summary.Date.Date;
            appointment.StartTime = summary.StartTime;
            appointment.EndTime = summary.EndTime;
            appointment.Comment = summary.Comment;
            appointment.Color = summary.Color;
            appointment.IsAlternativeColor = summary.IsAlternativeColor;
            appointment.DidNotAppear = summary.DidNotAppear;
            appointment.PatientId = summary.PatientId;
            // Status exists only on patient appointments, so a planning appointment ignores the
            // summary's Status.
            if (appointment is PatientAppointment patientAppointment)
                patientAppointment.Status = summary.Status;
            await Save();
            // Read after Save, so a new appointment hands back the Id it got on saving; for an
            // existing one the value stays the same.
            summary.Id = appointment.Id;
        }

        /// <summary>
        /// The series gets the staff members and, for each of them, a planning appointment on
        /// every date of the series (Expand); the planning appointments it had are replaced.
        /// </summary>
        public async Task ApplyRecurringAppointment(IRecurringAppointment recurringAppointment, int[] staffIds)
        {
            // Staff members and planning appointments are included because both collections are
            // replaced below.
            var series = await LoadOne(c => c.Set<RecurringAppointment>().Include(r => r.StaffMembers).Include(r => r.PlanningAppointments)
                .First(r => r.Id == recurringAppointment.Id));
            // Ids without a staff row are dropped; an empty array leaves the series with no staff
            // and no planning appointments.
            var staff = await Load(c => c.Set<Staff>().Where(s => staffIds.Contains(s.Id)));
            // A copy is walked, as removing entities can change the tracked collection while it is
            // enumerated; a null collection counts as empty.
            foreach (var old in series.PlanningAppointments?.ToList() ?? new List<PlanningAppointment>())
                Remove(old);
            series.StaffMembers = staff.ToList();
            series.PlanningAppointments = new List<PlanningAppointment>();
            // One appointment per staff member and date: two staff members and a weekly series
            // ticking Monday and Thursday over two full weeks give 2 × 4 = 8 planning
            // appointments, each with the series' times and comment.
            foreach (var member in staff)
                foreach (var date in Expand(series))
                {
                    var appointment = new PlanningAppointment
                    {
                        Date = date,
                        StartTime = series.StartTime,
                        EndTime = series.EndTime,
                        Comment = series.Comment,
                        Staff = member,
                        StaffId = member.Id,
                        RecurringAppointment = series,
                        RecurringAppointmentId = series.Id,
                        Created = DateTime.Now,
                        CreatorId = _authService.AuthenticatedUser.Id
                    };
                    series.PlanningAppointments.Add(appointment);
                    Add(appointment);
                }
            // One Save writes the removals, the new staff list and the new appointments together.
            await Save();
        }

        /// <summary>
        /// The dates of a series from StartDate to EndDate: once on the start date, every day,
        /// on the ticked weekdays of every week or of every other week (counted from the start
        /// date's week), on the start date's day of every month, or on its date every year.
        /// </summary>
        public static IEnumerable<DateTime> Expand(IRecurringAppointment series)
        {
            // Time parts are dropped on both ends, so the end date itself is included.
            var start = series.StartDate.Date;
            // Ordered as the DayOfWeek values run, Sunday 0 to Saturday 6, so (int)date.DayOfWeek
            // indexes it directly.
            var weekdays = new[] { series.Sunday, series.Monday, series.Tuesday, series.Wednesday, series.Thursday, series.Friday, series.Saturday };
            // An EndDate before StartDate yields no date at all, not even for Once.
            for (var date = start; date <= series.EndDate.Date; date = date.AddDays(1))
            {
                // Whole weeks from the week start StartOfWeek gives for the start date. If that is
                // the Monday on or before it, a series starting on a Thursday has week 0 up to
                // that Sunday and week 1 from the next Monday. A biweekly series then skips that
                // next week.
                var week = (date - start.StartOfWeek(DayOfWeek.Monday)).Days / 7;
                var periodicity = Enumeration.FromValue<PeriodicityType>(series.Periodicity);
                // Monthly skips months without the start's day: a start on the 31st gives no date
                // in April. Yearly from 29 February gives dates only in leap years.
                if (periodicity == PeriodicityType.Once && date == start
                    || periodicity == PeriodicityType.Daily
                    || periodicity == PeriodicityType.Weekly && weekdays[(int)date.DayOfWeek]
                    || periodicity == PeriodicityType.Biweekly && weekdays[(int)date.DayOfWeek] && week % 2 == 0
                    || periodicity == PeriodicityType.Monthly && date.Day == start.Day
                    || periodicity == PeriodicityType.Yearly && date.Day == start.Day && date.Month == start.Month)
                    yield return date;
            }
        }

        public async Task DeleteRecurringAppointmentWithChildren(int id)
        {
            // First throws when no series has the id; the children are removed before the series
            // itself, and all of it goes in one Save.
            var series = await LoadOne(c => c.Set<RecurringAppointment>().Include(r => r.PlanningAppointments).First(r => r.Id == id));
            foreach (var appointment in series.PlanningAppointments?.ToList() ?? new List<PlanningAppointment>())
                Remove(appointment);
            Remove(series);
            await Save();
        }

        public Task SetReminderText(int id, string text)
        {
            return Change<AppointmentReminder>(id, r => r.Text = text);
        }

        /// <summary>
        /// Moves the appointment to another day, time or staff member, or makes a copy there,
        /// created by the signed-in user.
        /// </summary>
        public async Task UpdateAppointment(int id, DateTime date, TimeSpan start, TimeSpan end, int staffId, bool doCopy)
        {
            // First throws on an unknown id before anything changes.
            var appointment = await LoadOne(c => c.Set<Appointment>().First(a => a.Id == id));
            if (doCopy)
            {
                // The copy is tracked as a new row. Id 0 makes it an insert, and its change
                // history is not carried over. Clearing Staff leaves the StaffId set below to pick
                // the staff member.
                appointment = (Appointment)appointment.Copy();
                appointment.Id = 0;
                appointment.AppointmentChanges = null;
                appointment.Staff = null;
                appointment.Created = DateTime.Now;
                appointment.CreatorId = _authService.AuthenticatedUser.Id;
                Add(appointment);
            }
            // Without doCopy these values go onto the loaded appointment itself and move it; with
            // doCopy the original stays where it was.
            appointment.Date = date.Date;
            appointment.StartTime = start;
            appointment.EndTime = end;
            appointment.StaffId = staffId;
            await Save();
        }

        public Task TickAppointmentReminder(int appointmentReminderId)
        {
            return Change<AppointmentReminder>(appointmentReminderId, r => r.IsDone = true);
        }

        #endregion Command

        #region Query

        /// <summary>
        /// The anamnesis of the patient's latest appointment before the date that has one.
        /// </summary>
        public Task<string> GetAnamnesisFromAppointment(int patientId, DateTime date)
        {
            // Only appointments strictly before the given day count, so an anamnesis written on
            // that day is not offered. The latest by date and then start time wins, and null comes
            // back when none has text.
            return LoadOne(c => c.Set<PatientAppointment>()
                .Where(a => a.PatientId == patientId && a.Date < date.Date && a.Anamnesis != null && a.Anamnesis != "")
                .OrderByDescending(a => a.Date).ThenByDescending(a => a.StartTime).Select(a => a.Anamnesis).FirstOrDefault());
        }

        public Task<IEnumerable<IAppointment>> GetAppointmentsForStaffMembers(int[] staffIds, DateTime date)
        {
            // The time of date is ignored; the appointments saved here keep only the day.
            var day = date.Date;
            return Appointments(a => staffIds.Contains(a.StaffId) && a.Date == day);
        }

        /// <summary>
        /// Appointments from..to (inclusive) of the staff member, or of everyone without one, whose
        /// comment or patient name holds the pattern.
        /// </summary>
        public Task<IEnumerable<IAppointment>> SearchAppointment(string pattern, IStaff staff, DateTime from, DateTime to)
        {
            // Lowercased on both sides for a case-insensitive match; a null pattern throws here.
            // The name is matched as last name, space, first name, so a pattern spanning both must
            // be in that order.
            var text = pattern.ToLower();
            // Without a staff member staffId is null, and the appointments of every staff member
            // count.
            var staffId = staff?.Id;
            return Appointments(a => (staffId == null || a.StaffId == staffId) && a.Date >= from.Date && a.Date <= to.Date &&
                                     ((a.Comment ?? "").ToLower().Contains(text) ||
                                      a.Patient != null && (a.Patient.LastName1 + " " + a.Patient.FirstName1).ToLower().Contains(text)));
        }

        public async Task<IAppointment> GetAppointmentForEdit(int id)
        {
            // Adds creator and surgeon to staff and patient for the edit form; null when the id is
            // unknown.
            return await LoadOne(c => WithLinks<Appointment>(c).Include(a => a.Creator).Include(a => a.Surgeon).FirstOrDefault(a => a.Id == id));
        }

        public Task<IEnumerable<IPatientAppointment>> GetAppointmentsForPatient(int patientId)
        {
            // Past and future appointments alike, earliest first.
            return Load<IPatientAppointment>(c => WithLinks<PatientAppointment>(c).Where(a => a.PatientId == patientId)
                .OrderBy(a => a.Date).ThenBy(a => a.StartTime));
        }

        /// <summary>
        /// A day column per staff member with the appointments of the date, in the agenda's times
        /// and interval. An appointment's title is its patient (else the language's new patient or
        /// planning text), its tooltip the title in bold, the comment and the status; it is billed
        /// when its patient has a position on that date.
        /// </summary>
        public async Task<IAgendaSummary> GetAgendaSummary(DateTime date, int[] users, string lang)
        {
            // Culture for the two resource texts of appointments without a patient.
            var culture = System.Globalization.CultureInfo.GetCultureInfo(lang);
            var config = (await _settingsRepository.GetServerConfig()).AgendaConfig;
            var day = date.Date;
            // The cast holds because Appointments loads Appointment entities typed as
            // IAppointment.
            var appointments = (await GetAppointmentsForStaffMembers(users, day)).Cast<Appointment>().ToList();
            // Patient ids with an invoice position dated that day, each counted once; billing is
            // judged per patient and day, not per appointment.
            var billed = await LoadOne(c => (from p in c.Set<InvoicePosition>()
                                             join i in c.Set<Invoice>() on p.InvoiceId equals i.Id
                                             where p.Date == day
                                             select i.PatientId).Distinct().ToList());
            var staff = await Load(c => c.Set<Staff>().Where(s => users.Contains(s.Id)));
            var summary = new AgendaSummary
            {
                Date = day,
                StartTime = config.StartTime,
                EndTime = config.EndTime,
                Interval = config.Interval,
                DefaultLength = config.DefaultLength,
                ScrollToTime = day == DateTime.Today ? DateTime.Now.TimeOfDay : config.StartTime
            };
            // Columns follow the order of users, not that of the staff query. An id without a
            // staff row gives no column, and a duplicate id gives two columns.
            summary.AgendaDays = users.Select(id => staff.FirstOrDefault(s => s.Id == id)).Where(s => s != null).Select(s =>
            {
                var column = new AgendaDaySummary { StaffId = s.Id, Date = day, Title = s.FullName, AgendaSummary = summary };
                column.Appointments = appointments.Where(a => a.StaffId == s.Id).OrderBy(a => a.StartTime).Select(a =>
                {
                    // A patient appointment without a patient shows the new patient text.
                    var title = a.Patient != null ? $"{a.Patient.LastName1} {a.Patient.FirstName1}"
                        : a is PlanningAppointment ? ValidationStrings.ResourceManager.GetString("PlanningAppointment", culture)
                        : Strings.Singleton.ResourceManager.GetString("NewPatient", culture);
                    var status = (a as PatientAppointment)?.Status;
                    // Info skips empty parts. With no comment and no status it is just the bold
                    // title; with both it is title, comment and status on three lines.
                    return new AgendaAppointmentSummary
                    {
                        Id = a.Id, StaffId = a.StaffId, Date = a.Date, StartTime = a.StartTime, EndTime = a.EndTime,
                        Comment = a.Comment, Status = status, Title = title, Color = a.Color,
                        Info = string.Join("\n", new[] { $"<b>{title}</b>", a.Comment, status }.Where(t => !string.IsNullOrEmpty(t))),
                        Type = (a is PlanningAppointment ? AppointmentType.PlanningAppointment : AppointmentType.PatientAppointment).Value,
                        PatientId = a.PatientId, RecurringAppointmentId = (a as PlanningAppointment)?.RecurringAppointmentId,
                        IsAlternativeColor = a.IsAlternativeColor, DidNotAppear = a.DidNotAppear,
                        IsBilled = a.PatientId != null && billed.Contains(a.PatientId.Value), DaySummary = column
                    };
                }).ToList();
                return column;
            }).ToList();
            return summary;
        }

        public Task<IEnumerable<IAppointmentReminder>> GetAppointmentRemindersForPatient(int patientId)
        {
            return Reminders(r => r.PatientId == patientId);
        }

        /// <summary>
        /// The surgeon's operation days from today on, with their operations and patients.
        /// </summary>
        public Task<IEnumerable<IOperationDay>> GetOperationDaysForUser(int userId)
        {
            // Today's operation days are included; the date is taken once, before the query runs.
            var today = DateTime.Today;
            return Load<IOperationDay>(c => c.Set<OperationDay>().Include(d => d.Operations.Select(o => o.Patient))
                .Where(d => d.SurgeonId == userId && d.Date >= today));
        }

        public async Task<IRecurringAppointment> GetRecurringAppointmentForEdit(int id)
        {
            // Null when no series has the id.
            return await LoadOne(c => c.Set<RecurringAppointment>().Include(r => r.StaffMembers).FirstOrDefault(r => r.Id == id));
        }

        public Task<IEnumerable<int>> GetStaffMembersForRecurringAppointment(int recurringAppointmentId)
        {
            // Only the ids come back; an unknown series id gives an empty list.
            return Load(c => c.Set<RecurringAppointment>().Where(r => r.Id == recurringAppointmentId)
                .SelectMany(r => r.StaffMembers).Select(s => s.Id));
        }

        public Task<IEnumerable<IAppointment>> GetTodaysAppointmentForAuthenticatedUser()
        {
            var today = DateTime.Today;
            // The signed-in user's Id is matched as a StaffId.
            var userId = _authService.AuthenticatedUser.Id;
            return Appointments(a => a.StaffId == userId && a.Date == today);
        }

        public Task<IEnumerable<IAppointment>> GetAppointmentsForWeek(DateTime monday, int[] staffIds)
        {
            var from = monday.Date;
            // Seven days from monday's date, with the end exclusive: a Monday on the 6th covers
            // the 6th to the 12th. The date is not checked to be a Monday.
            var to = from.AddDays(7);
            return Appointments(a => staffIds.Contains(a.StaffId) && a.Date >= from && a.Date < to);
        }

        public Task<IEnumerable<IPatientAppointment>> GetPresentPatients()
        {
            var today = DateTime.Today;
            // Appointments without a patient don't count, even in those colours.
            return Load<IPatientAppointment>(c => WithLinks<PatientAppointment>(c)
                .Where(a => a.Date == today && a.PatientId != null && a.Color > 0 && a.Color < 3));
        }

        /// <summary>
        /// The patient's appointments from today on.
        /// </summary>
        public Task<IEnumerable<IPatientAppointment>> GetUndoneAppointmentsForPatient(int patientId)
        {
            var today = DateTime.Today;
            // Today's earlier appointments are included, as only the date is compared.
            return Load<IPatientAppointment>(c => WithLinks<PatientAppointment>(c)
                .Where(a => a.PatientId == patientId && a.Date >= today).OrderBy(a => a.Date).ThenBy(a => a.StartTime));
        }

        public Task<IEnumerable<IAppointmentReminder>> GetAllFutureAppointmentReminders()
        {
            var today = DateTime.Today;
            return Reminders(r => r.Date >= today);
        }

        /// <summary>
        /// Each filter value that is set must match: the user's token, the date range, a text or
        /// patient name holding the given text, done or not.
        /// </summary>
        public Task<IEnumerable<IAppointmentReminder>> GetFilteredAppointmentReminders(IAppointmentReminderFilter filter)
        {
            // Lowercased once, outside the query. A null filter value leaves its part out; a null
            // IsDone matches done and undone reminders alike.
            var text = filter.AppointmentText?.ToLower();
            var patient = filter.Patient?.ToLower();
            return Reminders(r => (filter.UserToken == null || r.User.Token == filter.UserToken) &&
                                  (filter.FromDate == null || r.Date >= filter.FromDate) && (filter.ToDate == null || r.Date <= filter.ToDate) &&
                                  (text == null || (r.Text ?? "").ToLower().Contains(text)) &&
                                  (patient == null || (r.Patient.LastName1 + " " + r.Patient.FirstName1).ToLower().Contains(patient)) &&
                                  (filter.IsDone == null || r.IsDone == filter.IsDone));
        }

        public Task<IEnumerable<IAppointmentReminder>> GetUndoneRemindersForUser(int userId)
        {
            return Reminders(r => r.UserId == userId && !r.IsDone);
        }

        public Task<IEnumerable<IOperationPlanningSchema>> GetOperationSchemataForUser(int userId)
        {
            // Includes the doctor of each schema.
            return Load<IOperationPlanningSchema>(c => c.Set<OperationPlanningSchema>().Include(s => s.Doctor).Where(s => s.DoctorId == userId));
        }

        public Task<IEnumerable<IOperation>> GetOperationsForPatient(int patientId)
        {
            // Ordered by the date of the operation day and then by the operation's start.
            return Load<IOperation>(c => c.Set<Operation>().Include(o => o.OperationDay).Where(o => o.PatientId == patientId)
                .OrderBy(o => o.OperationDay.Date).ThenBy(o => o.Start));
        }

        private Task<IEnumerable<IAppointment>> Appointments(Expression<Func<Appointment, bool>> filter)
        {
            // Every appointment query here runs through this: staff member and patient loaded,
            // earliest first by date, then by start time.
            return Load<IAppointment>(c => WithLinks<Appointment>(c).Where(filter).OrderBy(a => a.Date).ThenBy(a => a.StartTime));
        }

        private Task<IEnumerable<IAppointmentReminder>> Reminders(Expression<Func<AppointmentReminder, bool>> filter)
        {
            // Reminders come with their user and patient, ordered by date only.
            return Load<IAppointmentReminder>(c => c.Set<AppointmentReminder>().Include(r => r.User).Include(r => r.Patient).Where(filter).OrderBy(r => r.Date));
        }

        /// <summary>
        /// The week and day views need each appointment's staff member.
        /// </summary>
        private static IQueryable<T> WithLinks<T>(BelvinixContext context) where T : Appointment
        {
            // With contexts from BelvinixContextFactory, which turns proxies off, Staff and
            // Patient are filled only through these Includes.
            return context.Set<T>().Include(a => a.Staff).Include(a => a.Patient);
        }

        #endregion Query
    }
}
