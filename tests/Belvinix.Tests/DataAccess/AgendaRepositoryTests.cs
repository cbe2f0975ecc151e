/*
 * Exercises AgendaRepository against an InMemoryContextFactory seeded with entity instances. Each
 * repository is built over a mocked IAuthService that reports the doctor as the logged-in user.
 * Several tests build a fresh repository per call over one shared database, so changes must be
 * saved to the store, not kept by a single repository. Entities are compared by reference, so
 * queries must return the seeded instances in the expected order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Belvinix.Common.Data.Entities;
using Belvinix.Common.Enumerations;
using Belvinix.Common.Extensions;
using Belvinix.Common.Interfaces.Repositories;
using Belvinix.Common.Interfaces.Services;
using Belvinix.DataAccess;
using Belvinix.Common.Data.ComplexTypes;
using Moq;
using TestData.Builders;
using Xunit;

namespace Belvinix.Tests.DataAccess
{
    /// <summary>
    /// In these tests, user and staff id 1 is the doctor, 2 the assistant and 3 the patient;
    /// hard-coded ids below rely on that.
    /// </summary>
    public class AgendaRepositoryTests
    {
        private static readonly DateTime Today = DateTime.Today;
        private readonly Doctor _doctor = new DoctorBuilder().Get();
        private readonly Assistant _assistant = new AssistantBuilder().With(a => a.Id = 2).Get();
        private readonly Patient _patient = new PatientBuilder().With(p => p.Id = 3).Get();

        /// <summary>
        /// The settings repository is a bare loose mock, so its members return defaults; only the
        /// authenticated user is configured, and it drives "for authenticated user" queries and
        /// creator ids.
        /// </summary>
        private AgendaRepository Repository(InMemoryContextFactory database)
        {
            var auth = new Mock<IAuthService>();
            auth.Setup(a => a.AuthenticatedUser).Returns(_doctor);
            return new AgendaRepository(database, new Mock<ISettingsRepository>().Object, auth.Object);
        }

        /// <summary>
        /// Start time is 8 + id hours, so ids 10 to 13 start at 18:00 to 21:00; same-day ordering
        /// by time therefore follows the id.
        /// </summary>
        private PatientAppointment Visit(int id, DateTime date, Staff staff, int color = 0) => new PatientAppointment
        {
            Id = id, Date = date, StartTime = TimeSpan.FromHours(8 + id), Staff = staff, StaffId = staff.Id, Patient = _patient, PatientId = _patient.Id, Color = color
        };

        [Fact]
        public async Task TheWeekTodayThePresentAndThePatientsAppointmentsComeWithTheirStaff()
        {
            // lastWeek falls on the Sunday before this Monday and nextWeek on the following
            // Monday, so both lie just outside the queried week; assistants lands on the week's
            // closing Sunday.
            var monday = Today.StartOfWeek(DayOfWeek.Monday);
            var lastWeek = Visit(10, monday.AddDays(-1), _doctor);
            var present = Visit(11, Today, _doctor, 1);
            var assistants = Visit(12, monday.AddDays(6), _assistant, 3);
            var nextWeek = Visit(13, monday.AddDays(7), _doctor);
            var blocked = new PlanningAppointment { Id = 14, Date = Today, StartTime = TimeSpan.FromHours(7), Staff = _doctor, StaffId = 1 };
            var repository = Repository(new InMemoryContextFactory(_doctor, _assistant, _patient, lastWeek, present, assistants, nextWeek, blocked));

            // The blocked slot at 07:00 sorts before present at 19:00 on the same day, and
            // planning appointments are returned alongside patient ones.
            Assert.Equal(new object[] { blocked, present, assistants }, await repository.GetAppointmentsForWeek(monday, new[] { 1, 2 }));
            // The assistant's Sunday visit is excluded even when today is that Sunday, because
            // only the doctor's staff id matches.
            Assert.Equal(new object[] { blocked, present }, await repository.GetTodaysAppointmentForAuthenticatedUser());
            Assert.Equal(new object[] { present }, await repository.GetPresentPatients());
            // lastWeek is dropped as past, while the later visits stay; GetAppointmentsForPatient
            // below counts all four, past included.
            Assert.Equal(new object[] { present, assistants, nextWeek }, await repository.GetUndoneAppointmentsForPatient(3));
            Assert.Equal(4, (await repository.GetAppointmentsForPatient(3)).Count());
            // Assert.Same requires the tracked instance itself, not a copy.
            Assert.Same(blocked, await repository.GetAppointmentForEdit(14));
        }

        [Fact]
        public async Task RemindersOfAUserOrFilterAreTickedAndRetextedInTheStore()
        {
            var open = new AppointmentReminder { Id = 1, Date = Today, Text = "Kontrolle", User = _doctor, UserId = 1, Patient = _patient, PatientId = 3 };
            var assistants = new AppointmentReminder { Id = 2, Date = Today, Text = "OCT", User = _assistant, UserId = 2, Patient = _patient, PatientId = 3 };
            var done = new AppointmentReminder { Id = 3, Date = Today, Text = "Brille", User = _doctor, UserId = 1, IsDone = true, Patient = _patient, PatientId = 3 };
            var database = new InMemoryContextFactory(open, assistants, done);

            // done is excluded by its IsDone flag and assistants by its user id.
            Assert.Equal(new object[] { open }, await Repository(database).GetUndoneRemindersForUser(1));
            var filter = new AppointmentReminderFilter { UserToken = _assistant.Token, IsDone = false };
            Assert.Equal(new object[] { assistants }, await Repository(database).GetFilteredAppointmentReminders(filter));
            // "Kontrolle" and "Brille" contain an "e" but "OCT" does not, so the text filter alone
            // removes the assistant's reminder.
            Assert.Equal(new object[] { open, done }, await Repository(database).GetFilteredAppointmentReminders(
                new AppointmentReminderFilter { Patient = "müsterli", AppointmentText = "e" }));
            await Repository(database).TickAppointmentReminder(1);
            await Repository(database).SetReminderText(2, "OCT beidseits");
            // IsChanged being false shows the tick was persisted through the store rather than
            // only set on the entity.
            Assert.True(open.IsDone && !open.IsChanged);
            Assert.Equal("OCT beidseits", assistants.Text);
            // Reminders for a patient include ticked ones.
            Assert.Equal(3, (await Repository(database).GetAppointmentRemindersForPatient(3)).Count());
        }

        [Fact]
        public async Task ARecurringSeriesGivesItsStaffPlanningAppointmentsAndAppliedAgainReplacesThem()
        {
            // 2030-01-07 is a Monday and 2030-01-20 a Sunday, so the range covers exactly two
            // weeks.
            var series = new RecurringAppointment
            {
                Id = 5, StartDate = new DateTime(2030, 1, 7), EndDate = new DateTime(2030, 1, 20), Comment = "Sitzung",
                StartTime = TimeSpan.FromHours(12), EndTime = TimeSpan.FromHours(13), Periodicity = PeriodicityType.Weekly.Value,
                Monday = true, Thursday = true, StaffMembers = new List<Staff>(), PlanningAppointments = new List<PlanningAppointment>()
            };
            var database = new InMemoryContextFactory(_doctor, _assistant, series);

            await Repository(database).ApplyRecurringAppointment(series, new[] { 1, 2 });
            var planned = database.Rows.OfType<PlanningAppointment>().ToList();
            // Mondays and Thursdays give the 7th, 10th, 14th and 17th, times two staff members
            // makes eight.
            Assert.Equal(8, planned.Count);
            // CreatorId 1 comes from the mocked authenticated doctor.
            Assert.All(planned, p => Assert.True(p.RecurringAppointmentId == 5 && p.Comment == "Sitzung" && p.StartTime.Hours == 12 && p.CreatorId == 1));
            Assert.Equal(new[] { 7, 10, 14, 17 }, planned.Where(p => p.StaffId == 2).Select(p => p.Date.Day));

            var repository = Repository(database);
            var edited = await repository.GetRecurringAppointmentForEdit(5);
            Assert.Equal(new[] { 1, 2 }, await repository.GetStaffMembersForRecurringAppointment(5));
            edited.Thursday = false;
            // The edit is saved before reapplying so the series without Thursday is what gets
            // expanded.
            await repository.Save();
            await repository.ApplyRecurringAppointment(edited, new[] { 2 });
            // Only two rows remain, so reapplying deletes the earlier eight instead of adding to
            // them.
            Assert.Equal(new[] { 7, 14 }, database.Rows.OfType<PlanningAppointment>().Select(p => p.Date.Day));
            // The series' staff list is replaced by the newly given ids, not merged with the old
            // ones.
            Assert.Equal(new object[] { _assistant }, series.StaffMembers);

            await Repository(database).DeleteRecurringAppointmentWithChildren(5);
            // Deleting the series removes its planning appointments too, leaving no appointment of
            // any kind.
            Assert.Empty(database.Rows.OfType<Appointment>().Concat<object>(database.Rows.OfType<RecurringAppointment>()));
        }

        [Fact]
        public void EachPeriodicityGivesItsDatesBetweenStartAndEnd()
        {
            // Expand is static and uses only the series fields; end is start plus the given days,
            // and both ends are inclusive.
            Func<PeriodicityType, DateTime, int, IEnumerable<string>> dates = (periodicity, start, days) => AgendaRepository.Expand(new RecurringAppointment
            {
                StartDate = start, EndDate = start.AddDays(days), Periodicity = periodicity.Value, Tuesday = true, Sunday = true
            }).Select(d => d.ToString("dd.MM.yy"));

            // 2030-01-09 is a Wednesday: its own week counts as the first of a biweekly series.
            Assert.Equal(new[] { "09.01.30" }, dates(PeriodicityType.Once, new DateTime(2030, 1, 9), 30));
            // 9, 10 and 11 January are Wednesday to Friday, so daily ignores the Tuesday and
            // Sunday flags.
            Assert.Equal(3, dates(PeriodicityType.Daily, new DateTime(2030, 1, 9), 2).Count());
            // The range ends on Sunday the 20th, which is still included.
            Assert.Equal(new[] { "13.01.30", "15.01.30", "20.01.30" }, dates(PeriodicityType.Weekly, new DateTime(2030, 1, 9), 11));
            // Weeks start on Monday: the week of 14 to 20 January is skipped, and Tuesday the 29th
            // falls in the next skipped week.
            Assert.Equal(new[] { "13.01.30", "22.01.30", "27.01.30" }, dates(PeriodicityType.Biweekly, new DateTime(2030, 1, 9), 20));
            // The range ends on 1 April; February 2030 has no 31st, so that month is skipped
            // rather than shifted, and Thursday 31 January shows weekday flags are ignored.
            Assert.Equal(new[] { "31.01.30", "31.03.30" }, dates(PeriodicityType.Monthly, new DateTime(2030, 1, 31), 60));
            // 800 days reach into 2030, but neither 2029 nor 2030 has a 29 February.
            Assert.Equal(new[] { "29.02.28" }, dates(PeriodicityType.Yearly, new DateTime(2028, 2, 29), 800));
        }

        [Fact]
        public async Task TheSurgeonsOperationDaysFromTodayHisSchemataAndThePatientsOperations()
        {
            var past = new OperationDay { Id = 1, Date = Today.AddDays(-1), SurgeonId = 1 };
            var operation = new Operation { Id = 3, Patient = _patient, PatientId = 3, Start = TimeSpan.FromHours(8) };
            var coming = new OperationDay { Id = 2, Date = Today, SurgeonId = 1, Operations = new List<Operation> { operation } };
            operation.OperationDay = coming;
            var others = new OperationDay { Id = 4, Date = Today, SurgeonId = 9 };
            var schema = new OperationPlanningSchema { Id = 5, DoctorId = 1, Doctor = _doctor, WeekDay = DayOfWeekType.Monday.Value };
            var repository = Repository(new InMemoryContextFactory(past, coming, others, operation, schema));

            // past is before today and others belongs to surgeon 9, leaving only coming.
            Assert.Equal(new object[] { coming }, await repository.GetOperationDaysForUser(1));
            Assert.Equal(new object[] { schema }, await repository.GetOperationSchemataForUser(1));
            Assert.Equal(new object[] { operation }, await repository.GetOperationsForPatient(3));
        }

        [Fact]
        public async Task TheNewPatientIsStoredOnTheAppointmentHeCameFor()
        {
            var appointment = new PatientAppointment { Id = 7, Date = Today, StaffId = 1 };
            var database = new InMemoryContextFactory(_patient, appointment);

            await Repository(database).SetPatientOnAppointment(7, 3);

            // The navigation property must hold the seeded patient instance, and IsChanged false
            // shows the change was saved.
            Assert.True(appointment.PatientId == 3 && appointment.Patient == _patient && !appointment.IsChanged);
        }
    }
}
