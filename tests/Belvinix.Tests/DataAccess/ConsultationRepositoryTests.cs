/*
 * Tests for the consultation repository over the in-memory database. They cover loading
 * consultations with their chart data, the report lists and full-text search. They also check how
 * device measurements are attached to today's consultation or a new one, and how autocompletes and
 * patient classifications are handled. Every repository call builds a new ConsultationRepository
 * on the same InMemoryContextFactory. Rows saved by one call are therefore seen by the next, as
 * with a shared database.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Belvinix.Common.Data.BusinessEngines;
using Belvinix.Common.Data.Entities;
using Belvinix.Common.Enumerations;
using Belvinix.Common.Interfaces.Services;
using Belvinix.DataAccess;
using Belvinix.Tests.Common;
using Moq;
using TestData.Builders;
using Xunit;

namespace Belvinix.Tests.DataAccess
{
    /// <summary>
    /// The class joins the kernel collection, and xUnit does not run tests of one collection in
    /// parallel. The device data test rebinds IAuthService in a KernelScope, which would otherwise
    /// touch other tests of that collection.
    /// </summary>
    [Collection(KernelCollection.Name)]
    public class ConsultationRepositoryTests
    {
        private static ConsultationRepository Repository(InMemoryContextFactory database)
        {
            return new ConsultationRepository(database, new ConsultationOphtBusinessEngine());
        }

        /// <summary>
        /// Sets both the Doctor navigation and DoctorId. The in-memory context does no relationship
        /// fix-up, so each side has to be given by hand.
        /// </summary>
        private static OphtConsultation Consultation(int id, int patientId, DateTime date, Doctor doctor)
        {
            return new OphtConsultationBuilder().With(c => c.Id = id).With(c => c.PatientId = patientId).With(c => c.Date = date)
                .With(c => c.Doctor = doctor).With(c => c.DoctorId = doctor.Id).Get();
        }

        [Fact]
        public async Task ConsultationsComeWithWhatTheChartReadsAndTheReportListsWithTheirConsultation()
        {
            var doctor = new DoctorBuilder().Get();
            var consultation = Consultation(10, 1, new DateTime(2020, 5, 4), doctor);
            // Only OD has a visual acuity of 1.2, and OS has none. The test expects 1 for OS.
            var subjective = new OphtSubjectiveRefraction { Id = 20, Consultation = consultation, ConsultationId = 10, OD = new OphtSubjectiveRefractionValue { VisualAcuity = 1.2m }, OS = new OphtSubjectiveRefractionValue() };
            var glasses = new OphtGlasses { Id = 21, Consultation = consultation, ConsultationId = 10, OD = new OphtGlassesValue(), OS = new OphtGlassesValue() };
            // Keratometry and objective refraction have only the Consultation navigation and no
            // ConsultationId. The report queries must still find them for patient 1 through that
            // navigation.
            var keratometry = new OphtKeratometry { Id = 22, Consultation = consultation, OD = new OphtKeratometryValue(), OS = new OphtKeratometryValue() };
            var objective = new OphtObjectiveRefraction { Id = 23, Consultation = consultation, OD = new OphtObjectiveRefractionValue(), OS = new OphtObjectiveRefractionValue() };
            consultation.SubjectiveRefractions = new List<OphtSubjectiveRefraction> { subjective };
            // These glasses belong to a consultation of patient 2. They must not appear in patient
            // 1's report.
            var othersGlasses = new OphtGlasses { Id = 24, Consultation = Consultation(11, 2, DateTime.Today, doctor) };
            var repository = Repository(new InMemoryContextFactory(doctor, consultation, subjective, glasses, keratometry, objective, othersGlasses, othersGlasses.Consultation));

            var loaded = (OphtConsultation)(await repository.GetOphtConsultationsForPatient(1)).Single();
            Assert.Equal((1.2m, 1m), (loaded.BestVaOd, loaded.BestVaOs));
            Assert.StartsWith("fm - ", loaded.Summary);
            // The glasses row points to consultation 10 only by its key, and collections hold only
            // what was set on the objects. The loaded consultation therefore has no glasses, while
            // GetGlassesForReport finds the row through its ConsultationId.
            Assert.Empty(loaded.Glasses);
            Assert.Equal(new[] { glasses }, await repository.GetGlassesForReport(1));
            Assert.Equal(new DateTime(2020, 5, 4), (await repository.GetSubjectivesForReport(1)).Single().Consultation.Date);
            Assert.Equal(new[] { objective }, await repository.GetObjectivesForReport(1));
            Assert.Equal(new[] { keratometry }, await repository.GetKeratometriesForReport(1));
            // Reading consultations and report lists must leave the repository without pending
            // changes.
            Assert.False(repository.HasChanges());
        }

        [Fact]
        public async Task TheFullTextSearchLooksInTheFiltersSectionOrInAllNewestFirst()
        {
            var doctor = new DoctorBuilder().Get();
            var older = Consultation(10, 1, new DateTime(2019, 1, 1), doctor);
            var newer = Consultation(11, 2, new DateTime(2020, 1, 1), doctor);
            // The word is in Subjective for the older consultation and in Assessment for the newer
            // one. A filter on one section can then tell them apart.
            older.Subjective = "Blendung beim Autofahren";
            newer.Assessment = "Blendung durch Katarakt";
            var repository = Repository(new InMemoryContextFactory(older, newer));

            // With the All filter both match, the 2020 consultation before the 2019 one. The
            // Subjective filter keeps only the older one, and Procedure matches neither.
            Assert.Equal(new[] { newer, older }, await repository.FullTextSearch("Blendung", OphtConsultationSearchFilterType.All));
            Assert.Equal(new[] { older }, await repository.FullTextSearch("Blendung", OphtConsultationSearchFilterType.Subjective));
            Assert.Empty(await repository.FullTextSearch("Blendung", OphtConsultationSearchFilterType.Procedure));
        }

        [Fact]
        public async Task DeviceDataJoinsTodaysConsultationOrANewOneAndIsStored()
        {
            var doctor = new DoctorBuilder().Get();
            var patient = new PatientBuilder().With(p => p.Id = 2).Get();
            var today = Consultation(10, 1, DateTime.Today, doctor);
            // Patient 1 has a consultation from a week ago (11) and one from today (10). The
            // measurements must go to today's.
            var database = new InMemoryContextFactory(doctor, patient, Consultation(11, 1, DateTime.Today.AddDays(-7), doctor), today);

            // Each assignment uses a new repository on the same factory. Each one must therefore
            // save its own rows for the next assertions to see them.
            await Repository(database).AssignGlassesToPatient(new OphtGlasses { OD = new OphtGlassesValue(), OS = new OphtGlassesValue() }, 1);
            await Repository(database).AssignKeratometryToPatient(new OphtKeratometry { OD = new OphtKeratometryValue(), OS = new OphtKeratometryValue() }, 1);
            await Repository(database).AssignObjectiveRefractionToPatient(new OphtObjectiveRefraction { OD = new OphtObjectiveRefractionValue(), OS = new OphtObjectiveRefractionValue() }, 1);
            await Repository(database).AssignSubjectiveRefractionToPatient(new OphtSubjectiveRefraction { OD = new OphtSubjectiveRefractionValue(), OS = new OphtSubjectiveRefractionValue() }, 1);

            Assert.Equal((1, 10), (database.Rows.OfType<OphtGlasses>().Count(), database.Rows.OfType<OphtGlasses>().Single().ConsultationId));
            Assert.Equal(new[] { 10, 10 }, database.Rows.OfType<OphtKeratometry>().Select(k => k.ConsultationId.Value)
                .Concat(database.Rows.OfType<OphtObjectiveRefraction>().Select(o => o.ConsultationId.Value)));
            // The subjective refraction is stored with its OD and OS values, giving two value
            // rows, and is linked to consultation 10.
            Assert.Equal((10, 2), (database.Rows.OfType<OphtSubjectiveRefraction>().Single().Consultation.Id, database.Rows.OfType<OphtSubjectiveRefractionValue>().Count()));

            // Patient 2 has no consultation, so the repository has to create one. The scope binds
            // an IAuthService whose authenticated user is the doctor, so that user becomes the new
            // consultation's doctor.
            using (var scope = new KernelScope())
            {
                scope.Kernel.Bind<IAuthService>().ToConstant(Mock.Of<IAuthService>(a => a.AuthenticatedUser == doctor));
                await Repository(database).AssignGlassesToPatient(new OphtGlasses { OD = new OphtGlassesValue(), OS = new OphtGlassesValue() }, 2);
            }
            var created = database.Rows.OfType<OphtConsultation>().Single(c => c.PatientId == 2);
            // The created consultation is dated today, belongs to the signed-in doctor and holds
            // the assigned glasses.
            Assert.Equal((DateTime.Today, doctor.Id, 1), (created.Date, created.DoctorId, created.Glasses.Count));
        }

        [Fact]
        public async Task AutocompletesComeWithTheirUsersAndAClassificationIsAddedOnceAndRemoved()
        {
            var user = new UserBuilder().Get();
            var autocomplete = new TextAutocomplete { Id = 2, Shortcut = "bds", Text = "beidseits" };
            autocomplete.AddAssociation(new TextAutocompleteAssociation { Id = 3, User = user, UserId = user.Id, TextAutocomplete = autocomplete });
            var database = new InMemoryContextFactory(user, autocomplete);

            // The autocomplete is loaded with its associations, and those with the same User
            // instance that is stored.
            Assert.Same(user, (await Repository(database).GetAllAutocompletes()).Single().Associations.Single().User);
            await Repository(database).AddClassificationToPatient(1, PatientClassificationType.Glaucoma.DisplayName);
            // Adding the same classification a second time must not create a second one. The next
            // query still returns a single classification.
            await Repository(database).AddClassificationToPatient(1, PatientClassificationType.Glaucoma.DisplayName);
            Assert.Equal("GLA", (await Repository(database).GetClassificationsForPatient(1)).Single().InternalName);
            await Repository(database).RemoveClassificationToPatient(1, PatientClassificationType.Glaucoma.DisplayName);
            Assert.Empty(await Repository(database).GetClassificationsForPatient(1));
        }
    }
}
