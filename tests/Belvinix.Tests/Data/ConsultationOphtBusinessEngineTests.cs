/*
 * Checks ConsultationOphtBusinessEngine and the consultation entities. It covers which doctor a
 * new consultation goes to, keratometries added to and removed from a consultation, glasses copied
 * from a subjective refraction, the best visual acuity per eye and the text of glasses. Creating a
 * consultation reads the signed-in user from the dependency container. Those tests therefore bind
 * a mocked IAuthService inside a KernelScope and belong to the kernel collection.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Belvinix.Common.Data.BusinessEngines;
using Belvinix.Common.Data.Entities;
using Belvinix.Common.Interfaces.Entities;
using Belvinix.Common.Interfaces.Repositories;
using Belvinix.Common.Interfaces.Services;
using Belvinix.Tests.Common;
using Moq;
using TestData.Builders;
using Xunit;

namespace Belvinix.Tests.Data
{
    /// <summary>
    /// Tests in one xUnit collection do not run in parallel, which keeps the shared kernel bindings
    /// of one test away from another.
    /// </summary>
    [Collection(KernelCollection.Name)]
    public class ConsultationOphtBusinessEngineTests
    {
        private readonly ConsultationOphtBusinessEngine _engine = new ConsultationOphtBusinessEngine();

        /// <summary>
        /// A new consultation for the patient, with its doctor taken from the signed-in user.
        /// </summary>
        private static async Task<IOphtConsultation> Create(IUser user, IOphtConsultation last, Mock<IConsultationRepository> repo)
        {
            // The binding lasts only while the scope is open; the await stays inside the using, so
            // the scope is not disposed before CreateConsultation completes.
            using (var scope = new KernelScope())
            {
                var auth = new Mock<IAuthService>();
                auth.Setup(a => a.AuthenticatedUser).Returns(user);
                scope.Kernel.Bind<IAuthService>().ToConstant(auth.Object);
                return await new ConsultationOphtBusinessEngine().CreateConsultation(new PatientBuilder().Get(), last, repo.Object);
            }
        }

        [Fact]
        public async Task ANewConsultationGoesToTheSignedInDoctorElseTheLastDoctorElseTheFirstDoctor()
        {
            var signedIn = new DoctorBuilder().With(d => d.Id = 2).Get();
            var last = new OphtConsultationBuilder().With(c => c.Doctor = new DoctorBuilder().With(d => d.Id = 3).Get()).Get();
            var first = new DoctorBuilder().With(d => d.Id = 4).Get();
            var repo = new Mock<IConsultationRepository>();
            // Only id 2 is set up, so only the signed-in doctor is found by Get; an assistant as
            // user must fall back to another doctor.
            repo.Setup(r => r.Get<IDoctor>(2)).ReturnsAsync(signedIn);
            repo.Setup(r => r.GetAll<Doctor>()).ReturnsAsync(new List<Doctor> { first });
            var assistant = new AssistantBuilder().Get();

            var consultation = await Create(signedIn, last, repo);

            // Patient id 1 is the PatientBuilder's default, and the new consultation starts with
            // no subjective refractions.
            Assert.Equal((2, 1), (consultation.DoctorId, consultation.PatientId));
            Assert.Empty(consultation.SubjectiveRefractions);
            // An assistant is not a doctor, so the last consultation's doctor (3) is taken; with
            // no last consultation, the first doctor from GetAll (4) is taken.
            Assert.Equal(3, (await Create(assistant, last, repo)).DoctorId);
            Assert.Equal(4, (await Create(assistant, null, repo)).DoctorId);
        }

        [Fact]
        public void AKeratometryCreatedOnTheRefractionScreenJoinsTheConsultation()
        {
            // WithKeratometries gives the consultation one keratometry, which is why a single one
            // remains after the new one is removed.
            var consultation = new OphtConsultationBuilder().WithKeratometries().With(c => c.Id = 6).Get();

            var keratometry = _engine.CreateKeratometry(consultation);
            // The created keratometry carries the consultation id, and the caller adds it, as the
            // refraction screen does.
            consultation.AddKeratometry(keratometry);

            Assert.Equal(6, keratometry.ConsultationId);
            Assert.Same(keratometry, consultation.Keratometries.Last());
            consultation.RemoveKeratometry(keratometry);
            Assert.Single(consultation.Keratometries);
        }

        [Fact]
        public void GlassesFromASubjectiveRefractionTakeEachEyesValues()
        {
            var consultation = new OphtConsultationBuilder().Get();
            // Both eye ids are set to 4 so that the test can show that ids are not copied: the
            // glasses' eyes keep id 0.
            var subjective = new OphtSubjectiveRefractionBuilder().With(s => s.OD.Id = s.OS.Id = 4).Get();

            var glasses = _engine.GlassesFromSubjective(consultation, subjective);

            // Sphere, cylinder, axis and addition of each eye are taken from the builder's
            // subjective refraction.
            Assert.Equal((-2m, -0.75m, 10m, 2m), (glasses.OD.Sphere, glasses.OD.Cylinder, glasses.OD.Axis, glasses.OD.Addition));
            Assert.Equal((-1.5m, -1m, 85m, 1.75m), (glasses.OS.Sphere, glasses.OS.Cylinder, glasses.OS.Axis, glasses.OS.Addition));
            Assert.Same(consultation, glasses.Consultation);
            Assert.Equal((0, 0), (glasses.OD.Id, glasses.OS.Id));
            // Without a subjective refraction, the result is null rather than an exception.
            Assert.Null(_engine.GlassesFromSubjective(consultation, null));
        }

        [Fact]
        public void TheBestVisualAcuityOfAnEyeIncludesThatEyesSubjectiveRefractions()
        {
            var consultation = new OphtConsultationBuilder().WithSubjective().Get();

            // The best acuities 1 and 1.25 include the subjective refractions added by
            // WithSubjective; an empty consultation gives 0.
            Assert.Equal((1m, 1.25m), (consultation.BestVaOd, consultation.BestVaOs));
            Assert.Equal(0m, new OphtConsultation().BestVaOd);
        }

        [Fact]
        public void GlassesAreShownWithSignedTwoDecimalValues()
        {
            using (new KernelScope())
            {
                // The invariant culture makes the decimal separator a point in the expected text.
                Thread.CurrentThread.CurrentCulture = CultureInfo.InvariantCulture;
                Assert.Equal("-2.00 -0.75 @ 10° add 2.00 / Δ Δ", new OpthGlassesBuilder().Get().OD.Text);
            }
        }
    }
}
