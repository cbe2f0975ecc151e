/*
 * Loads the consultation screen through the kernel and drives its parts: the comparison of two
 * consultations, copying and saving with an addendum, refraction and keratometry entry, and device
 * export. It also covers injections, drops, patient files and the histories. The constructor binds
 * every mocked repository and dialog service and seeds the repository before any view model is
 * resolved. LoadedScreen then resolves ConsultationMainVM and awaits its navigation, so each test
 * starts from a loaded screen. Where a dialog is mocked to return a picker view model's result,
 * the picker's commands run before the screen command that opens the dialog.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Belvinix.Client.Libs.DeviceOpht.Model;
using Belvinix.Client.Modules.ConsultationOphtModule.ChildWindowService;
using Belvinix.Client.Modules.ConsultationOphtModule.ViewModels;
using Belvinix.Common.Classes;
using Belvinix.Common.Data.BusinessEngines;
using Belvinix.Common.Data.Entities;
using Belvinix.Common.Enumerations;
using Belvinix.Common.Interfaces.BusinessEngines;
using Belvinix.Common.Interfaces.ComplexTypes;
using Belvinix.Common.Interfaces.Devices;
using Belvinix.Common.Interfaces.Entities;
using Belvinix.Common.Interfaces.Repositories;
using Belvinix.Common.Interfaces.Services;
using Belvinix.Tests.Common;
using Moq;
using Ninject;
using Xunit;

namespace Belvinix.Tests.Consultation
{
    /// <summary>
    /// The consultation screen as the kernel builds it, over mocked repositories and dialogs. The
    /// patient (3) has an older and a newer consultation, an eye drop, an injection and glaucoma.
    /// </summary>
    [Collection(KernelCollection.Name)]
    public sealed class ConsultationScreenTests : IDisposable
    {
        /// <summary>
        /// Tests compare dates against these two days, so Older must stay before Newer.
        /// </summary>
        private static readonly DateTime Older = new DateTime(2020, 1, 10), Newer = new DateTime(2020, 3, 1);

        private readonly KernelScope _scope = new KernelScope();
        private readonly Mock<IConsultationRepository> _repository = new Mock<IConsultationRepository>();
        private readonly Mock<IOphtChildWindowService> _dialogs = new Mock<IOphtChildWindowService>();
        private readonly Mock<INavigationService> _navigation = new Mock<INavigationService>();
        private readonly Mock<IAccountingRepository> _accounting = new Mock<IAccountingRepository>();
        private readonly Mock<IDocumentService> _documents = new Mock<IDocumentService>();
        private readonly Mock<IEntityFactory> _factory = new Mock<IEntityFactory>();
        private readonly Doctor _doctor = new Doctor { Id = 7, Token = "DR" };
        /// <summary>
        /// The older one has pressures 18 and 25, the newer 24 and 20; the history test reads these
        /// back eye by eye.
        /// </summary>
        private readonly OphtConsultation _older = Consultation(1, Older, 18, 25);
        private readonly OphtConsultation _newer = Consultation(2, Newer, 24, 20);

        public ConsultationScreenTests()
        {
            var patients = new Mock<IPatientRepository>();
            patients.SetupProperty(p => p.SelectedPatientId, 3);
            var auth = new Mock<IAuthService>();
            auth.Setup(a => a.AuthenticatedUser).Returns(_doctor);
            var cache = new Mock<ICacheRepository>();
            cache.Setup(c => c.AllUsers).Returns(new IUser[] { _doctor, new Assistant() });
            var kernel = _scope.Kernel;
            // Rebind, unlike Bind, replaces any existing binding for the navigation service.
            kernel.Rebind<INavigationService>().ToConstant(_navigation.Object);
            kernel.Bind<IConsultationRepository>().ToConstant(_repository.Object);
            kernel.Bind<IPatientRepository>().ToConstant(patients.Object);
            kernel.Bind<IAuthService>().ToConstant(auth.Object);
            kernel.Bind<ICacheRepository>().ToConstant(cache.Object);
            kernel.Bind<IOphtChildWindowService>().ToConstant(_dialogs.Object);
            // The real business engine is bound, so creating consultations, glasses and
            // keratometries runs its actual code over the mocked repository.
            kernel.Bind<IConsultationOphtBusinessEngine>().To<ConsultationOphtBusinessEngine>();
            kernel.Bind<IAccountingRepository>().ToConstant(_accounting.Object);
            kernel.Bind<IDocumentService>().ToConstant(_documents.Object);
            kernel.Bind<IEntityFactory>().ToConstant(_factory.Object);

            // The newer consultation carries one glasses entry and a subjective refraction with OD
            // sphere -1.25, which the glasses test copies into new glasses.
            _newer.Glasses.Add(new OphtGlasses { Id = 5, Consultation = _newer, OD = new OphtGlassesValue(), OS = new OphtGlassesValue() });
            _newer.SubjectiveRefractions.Add(new OphtSubjectiveRefraction
            {
                Consultation = _newer, OD = new OphtSubjectiveRefractionValue { Sphere = -1.25m }, OS = new OphtSubjectiveRefractionValue()
            });
            _repository.Setup(r => r.GetOphtConsultationsForPatient(3)).ReturnsAsync(new IOphtConsultation[] { _older, _newer });
            _repository.Setup(r => r.GetClassificationsForPatient(3)).ReturnsAsync(new IOphtPatientClassification[]
            {
                new OphtPatientClassification { InternalName = PatientClassificationType.Glaucoma.DisplayName }
            });
            // The first entry is an ophthalmic treatment and the second an internal-medicine one,
            // and only the first is expected among Medication.Drops; End at MaxValue leaves both
            // open-ended.
            _repository.Setup(r => r.GetTreatmentsForPatient(3)).ReturnsAsync(new ITreatmentEntry[]
            {
                new TreatmentEntry { Name = "Drop", Start = Older, End = DateTime.MaxValue, SideType = SideType.Right, TreatmentType = TreatmentType.OphthalmicDrugTreatment },
                new TreatmentEntry { Name = "Tablet", Start = Older, End = DateTime.MaxValue, SideType = SideType.Right, TreatmentType = TreatmentType.InternalMedicineDrugTreatment }
            });
            // The injection is on the right eye and the laser on the left, both on the newer date,
            // so the left injection slot shows a placeholder.
            _repository.Setup(r => r.GetInterventionsForPatient(3)).ReturnsAsync(new IInterventionEntry[]
            {
                new InterventionEntry { Name = "Lucentis", Date = Newer, SideType = SideType.Right, InterventionType = InterventionType.Injection },
                new InterventionEntry { Name = "Laser", Date = Newer, SideType = SideType.Left, InterventionType = InterventionType.LaserTreatment }
            });
            // Each history row pairs its pressure with this target of 21.
            _repository.Setup(r => r.GetPressureTarget(3)).ReturnsAsync(new TargetPressure { ValueOD = 21, ValueOS = 21 });
            _repository.Setup(r => r.Get<IPatient>(3)).ReturnsAsync(new Patient { Id = 3 });
            _repository.Setup(r => r.Get<IDoctor>(7)).ReturnsAsync(_doctor);
        }

        public void Dispose()
        {
            _scope.Dispose();
        }

        /// <summary>
        /// Empty refraction lists let tests add to them; only OD gets a visual acuity of 0.8, so
        /// the history reports null for OS.
        /// </summary>
        private static OphtConsultation Consultation(int id, DateTime date, decimal pressureOD, decimal pressureOS)
        {
            return new OphtConsultation
            {
                Id = id, Date = date, Created = DateTime.Now, PatientId = 3,
                OD = new OphtNumericValue { IntraocularPressure = pressureOD, BestCorrectedVisualAcuity = 0.8m },
                OS = new OphtNumericValue { IntraocularPressure = pressureOS },
                Glasses = new List<OphtGlasses>(), ObjectiveRefractions = new List<OphtObjectiveRefraction>(),
                SubjectiveRefractions = new List<OphtSubjectiveRefraction>(), Keratometries = new List<OphtKeratometry>()
            };
        }

        /// <summary>
        /// Awaiting navigation loads the mocked data for patient 3 before a test acts on the
        /// screen.
        /// </summary>
        private async Task<ConsultationMainVM> LoadedScreen()
        {
            var main = _scope.Kernel.Get<ConsultationMainVM>();
            await main.OnNavigatedToAsync(null);
            return main;
        }

        [Fact]
        public async Task TheScreenComparesTheNewestConsultationWithTheOneBeforeAndANewOneTakesItsPlace()
        {
            var main = await LoadedScreen();

            // The newest consultation goes to the right side and the one before it to the left.
            Assert.Same(_newer, main.RightConsultation.Consultation);
            Assert.Same(_older, main.LeftConsultation.Consultation);
            // Of the cached users only the doctor is listed; the assistant is left out.
            Assert.Equal(new[] { "DR" }, main.Doctors.Select(d => d.Token));
            // The glaucoma classification shows the glaucoma module but not the retina one.
            Assert.True(main.ShowGlaucomaModule);
            Assert.False(main.ShowRetinaModule);
            Assert.Equal("Drop", Assert.Single(main.Medication.Drops).Name);
            Assert.Equal("Lucentis", main.RightConsultation.InjectionDisplayOD.Name);
            Assert.True(main.RightConsultation.InjectionDisplayOS.PlaceHolder);
            Assert.True(Assert.Single(main.RightConsultation.DropDisplaysOD).Continued);
            Assert.Empty(main.RightConsultation.DropDisplaysOS);

            // The new consultation moves the newest to the left, takes today's date and the
            // signed-in doctor, becomes the refractions' consultation, and is added to the
            // repository with both eye values.
            main.NewCommand.Execute(null);

            var created = main.RightConsultation.Consultation;
            Assert.Same(_newer, main.LeftConsultation.Consultation);
            Assert.Equal(DateTime.Today, created.Date);
            Assert.Same(_doctor, created.Doctor);
            Assert.Same(created, main.Refractions.Consultation);
            _repository.Verify(r => r.Add(created));
            _repository.Verify(r => r.Add(created.OD));
            _repository.Verify(r => r.Add(created.OS));
        }

        [Fact]
        public async Task AnEditedConsultationIsSavedWithItsAddendumAndTheScreenReloadsFromAFreshRepository()
        {
            var main = await LoadedScreen();
            var fresh = new Mock<IConsultationRepository>();
            // Rebinding before the save lets the test see the screen take a new repository from
            // the kernel after saving and reload through it.
            _scope.Kernel.Rebind<IConsultationRepository>().ToConstant(fresh.Object);
            var closed = new List<bool?>();

            _older.Subjective = "Sees better";
            // CopyCommand with s is expected to copy the older consultation's subjective text into
            // the newer one.
            main.CopyCommand.Execute("s");
            main.RightConsultation.AddendumCommand.Execute(null);
            // Built by hand over the newer consultation, since the mocked EditConsultation call
            // only records that it was asked.
            var addendum = new EditDetailVM(_newer, _scope.Kernel.Get<IAuthService>());
            addendum.CloseRequested += (s, e) => closed.Add(e.DialogResult);
            addendum.Objective = "Fundus normal";
            // Saving the addendum appends a block to Objective that starts with a newline and the
            // AddendumOf text, ends with the author's token and the new text, and requests closing
            // with true.
            addendum.SaveCommand.Execute(null);
            // The main save saves the repository, navigates to today's agenda and reloads the
            // consultations for patient 3 through the fresh repository.
            main.SaveCommand.Execute(null);

            Assert.Equal("Sees better", _newer.Subjective);
            Assert.StartsWith("\n---" + main.Strings.AddendumOf + " ", _newer.Objective);
            Assert.EndsWith(" " + main.Strings.By + ": DR---\nFundus normal\n---\n", _newer.Objective);
            Assert.Null(_newer.Procedure);
            Assert.Equal(new bool?[] { true }, closed);
            _dialogs.Verify(d => d.EditConsultation(_newer, _scope.Kernel.Get<IAuthService>()));
            _repository.Verify(r => r.Save());
            _navigation.Verify(n => n.ToAgendaToday());
            Assert.Same(fresh.Object, main.ConsultationRepository);
            fresh.Verify(r => r.GetOphtConsultationsForPatient(3));
            // Navigating away then asks the fresh repository whether it has changes, and the
            // request is allowed.
            main.ConfirmNavigationRequest(null, allowed => Assert.True(allowed));
            fresh.Verify(r => r.HasChanges());
        }

        [Fact]
        public async Task GlassesAndAKeratometryAreAddedToTheNewestConsultation()
        {
            // The mock hands back the keratometry it was given, as if the user confirmed it
            // unchanged.
            _dialogs.Setup(d => d.DisplayKeratometryDetail(FormModeType.New, It.IsAny<IOphtKeratometry>(), _repository.Object))
                .Returns((FormModeType mode, IOphtKeratometry keratometry, IConsultationRepository repository) => Task.FromResult(keratometry));
            var refractions = (await LoadedScreen()).Refractions;

            // The pager starts with the newer consultation's one glasses entry; a new entry and
            // one built from the subjective refraction make three, and the title shows 3 of 3.
            refractions.GlassesPager.NewCommand.Execute(null);
            var created = refractions.GlassesPager.Current;
            // The glasses built from the subjective refraction take its OD sphere of -1.25 and are
            // added with their OS value.
            refractions.GlassesFromSubjectiveCommand.Execute(null);
            refractions.CreateKeratometryCommand.Execute(null);

            Assert.Equal(3, refractions.GlassesPager.Collection.Count);
            Assert.Same(_newer, created.Consultation);
            _repository.Verify(r => r.Add(created));
            _repository.Verify(r => r.Add(created.OD));
            Assert.Equal(-1.25m, refractions.GlassesPager.Current.OD.Sphere);
            _repository.Verify(r => r.Add(refractions.GlassesPager.Current.OS));
            Assert.StartsWith(refractions.Strings.GlassesXOfY.Replace("{0}", "3").Replace("{1}", "3"), refractions.GlassesPager.Current.Title);
            Assert.Same(refractions.Keratometry, Assert.Single(_newer.Keratometries));
        }

        [Fact]
        public async Task AnObjectiveRefractionIsSentToTheDeviceThatThePickerReturns()
        {
            // A single export device; the picker lists it, and its choice becomes the dialog's
            // result.
            var device = new DeviceInfo { Guid = Guid.NewGuid(), Name = "RT-2100 (COM5)", Type = DeviceType.Export };
            var manager = new Mock<IDeviceManager>();
            manager.Setup(m => m.GetDevicesWithExport()).Returns(new IDeviceInfo[] { device });
            _scope.Kernel.Bind<IDeviceManager>().ToConstant(manager.Object);
            var picker = _scope.Kernel.Get<DeviceExportVM>();
            await picker.OnNavigatedToAsync(null);
            // The dialog mock reads the picker's Result at call time, so choosing and then
            // cancelling changes what the second export receives.
            _dialogs.Setup(d => d.ExportData()).ReturnsAsync(() => picker.Result);
            var refractions = (await LoadedScreen()).Refractions;
            var objective = new ConsultationOphtBusinessEngine().CreateObjectiveRefraction(_newer);

            picker.ExportCommand.Execute(Assert.Single(picker.DeviceInfos));
            refractions.ExportCommand.Execute(objective);
            // After the cancel the second export sends nothing, hence exactly one Send.
            picker.CancelCommand.Execute(null);
            refractions.ExportCommand.Execute(objective);

            manager.Verify(m => m.Send(device.Guid, objective), Times.Once);
        }

        [Fact]
        public async Task AnInjectionPickedFromTheInjectableDrugsIsAddedToTheChosenEye()
        {
            // Two injectable services; the one the picker lists first is expected to be the second
            // one the repository returns.
            _accounting.Setup(a => a.GetInjectableDrugs()).ReturnsAsync(new[] { Mock.Of<IService>(s => s.Text == "Lucentis"), Mock.Of<IService>(s => s.Text == "Eylea") });
            _factory.Setup(f => f.Create<IInterventionEntry>()).Returns(() => new InterventionEntry());
            var picker = _scope.Kernel.Get<SelectInjectionVM>();
            await picker.OnNavigatedToAsync(null);
            _dialogs.Setup(d => d.SelectInjection()).ReturnsAsync(() => picker.Result);
            var consultation = (await LoadedScreen()).RightConsultation;

            picker.SelectCommand.Execute(picker.Services.First());
            // Adding to the left eye's slot builds an intervention from the factory with the
            // chosen name, the left side, the newer consultation's date and patient 3, and adds it
            // to the repository.
            consultation.AddInjectionCommand.Execute(consultation.InjectionDisplayOS);

            var added = consultation.InjectionDisplayOS.Intervention;
            Assert.Equal(("Eylea", SideType.Left, Newer, 3), (added.Name, added.SideType, added.Date, added.PatientId));
            _repository.Verify(r => r.Add(added));
        }

        [Fact]
        public async Task AnInjectionAddedToTheComparedConsultationIsDatedWithItAndStaysThere()
        {
            // Here the dialog returns a service directly, with no picker view model.
            _dialogs.Setup(d => d.SelectInjection()).ReturnsAsync(Mock.Of<IService>(s => s.Text == "Eylea"));
            _factory.Setup(f => f.Create<IInterventionEntry>()).Returns(() => new InterventionEntry());
            var main = await LoadedScreen();

            // The slot on the older, compared consultation dates the injection with that
            // consultation, and selecting the older consultation again keeps it shown there.
            main.LeftConsultation.AddInjectionCommand.Execute(main.LeftConsultation.InjectionDisplayOS);
            main.SelectedConsultation = _older;

            Assert.Equal(Older, main.LeftConsultation.InjectionDisplayOS.Intervention.Date);
            Assert.Equal("Eylea", main.LeftConsultation.InjectionDisplayOS.Name);
        }

        [Fact]
        public async Task AnUnsavedDropThatIsStoppedLeavesTheMedication()
        {
            var sides = new Mock<IAccountingChildWindowService>();
            // The side dialog picks the right eye, so the new drop lands among the right eye's
            // drops.
            sides.Setup(s => s.SelectSide()).ReturnsAsync(new SideTypeResult { Side = SideType.Right });
            _scope.Kernel.Bind<IAccountingChildWindowService>().ToConstant(sides.Object);
            _dialogs.Setup(d => d.SelectDrop()).ReturnsAsync(Mock.Of<IService>(s => s.Text == "Timolol"));
            _factory.Setup(f => f.Create<ITreatmentEntry>()).Returns(() => new TreatmentEntry());
            var consultation = (await LoadedScreen()).RightConsultation;

            consultation.AddDropCommand.Execute(null);
            var added = consultation.DropDisplaysOD.Single(d => d.Name == "Timolol");
            // Stopping a drop that was never saved removes it from the repository and from the
            // medication, leaving only the original drop.
            consultation.DiscontinueDropCommand.Execute(added);

            Assert.Equal(new[] { "Drop" }, consultation.Main.Medication.Drops.Select(t => t.Name));
            _repository.Verify(r => r.Remove(added.Treatment));
        }

        [Fact]
        public async Task AReportInTheFilesOpensForEditingAndAnyOtherFileToBeRead()
        {
            var report = new PatientFile { Id = 4, FileName = "report.docx", IsEditable = true, Date = Newer };
            var scan = new PatientFile { Id = 5, FileName = "scan.pdf", Date = Older };
            // The files arrive older first; the editable report is opened for editing and the scan
            // only for reading, with no other document calls.
            _repository.Setup(r => r.GetFilesForPatient(3)).ReturnsAsync(new IPatientFile[] { scan, report });
            var files = (await LoadedScreen()).Files;

            foreach (var file in files.Files)
                files.OpenCommand.Execute(file);

            _documents.Verify(d => d.EditDocument(report));
            _documents.Verify(d => d.OpenDocument(scan));
            _documents.VerifyNoOtherCalls();
        }

        [Fact]
        public void AKeratometryShowsTheAstigmatismOfEachEyeAndANewOneIsAddedOnSave()
        {
            // OD readings of 43.27 at 180 and 42.72 at 90 give 43.27 - 42.72 = 0.55, so the
            // positive astigmatism is 0.55 at 180 and the negative -0.55 at 90.
            var keratometry = new ConsultationOphtBusinessEngine().CreateKeratometry(_newer);
            keratometry.OD.Dioptrine1 = 43.27m;
            keratometry.OD.Dioptrine2 = 42.72m;
            keratometry.OD.Axis1 = 180;
            keratometry.OD.Axis2 = 90;
            var detail = new KeratometryDetailVM(FormModeType.New, keratometry, _repository.Object);

            // OS is set after the detail view model is built, yet its astigmatism reflects the new
            // values: 43.5 - 41 = 2.5 at the steeper axis 110.
            keratometry.OS.Dioptrine1 = 41m;
            keratometry.OS.Dioptrine2 = 43.5m;
            keratometry.OS.Axis1 = 20;
            keratometry.OS.Axis2 = 110;
            // Saving in New mode adds the keratometry and its OS value to the repository.
            detail.SaveCommand.Execute(null);

            Assert.Equal(0.55m, detail.OD.PositiveAst.Value);
            Assert.Equal(180, detail.OD.PositiveAst.Angle);
            Assert.Equal(-0.55m, detail.OD.NegativeAst.Value);
            Assert.Equal(90, detail.OD.NegativeAst.Angle);
            Assert.Equal(2.5m, detail.OS.PositiveAst.Value);
            Assert.Equal(110, detail.OS.PositiveAst.Angle);
            // An empty keratometry opened in Edit mode shows zero astigmatism.
            Assert.Equal(0m, new KeratometryDetailVM(FormModeType.Edit, new ConsultationOphtBusinessEngine().CreateKeratometry(_newer), _repository.Object).OD.PositiveAst.Value);
            _repository.Verify(r => r.Add(keratometry));
            _repository.Verify(r => r.Add(keratometry.OS));
        }

        [Fact]
        public async Task TheHistoriesShowEachEyeAgainstItsTargetAndEveryConsultationDayNewestFirst()
        {
            // The older consultation gets a time of day, and the full history still lists its day
            // as Older, so days carry only the date part.
            _older.Date = Older.AddHours(9);
            _older.Keratometries.Add(new OphtKeratometry { Consultation = _older });
            var main = await LoadedScreen();
            var full = _scope.Kernel.Get<FullHistoryVM>();
            var refractions = _scope.Kernel.Get<RefractionHistoryVM>();
            await full.OnNavigatedToAsync(null);
            await refractions.OnNavigatedToAsync(null);
            main.History.ShowFullHistoryCommand.Execute(null);
            main.History.ShowRefractionHistoryCommand.Execute(null);

            // The statistics go oldest consultation first, OD before OS, each with its pressure
            // and the target of 21.
            Assert.Equal(new[] { "OD 18 21", "OS 25 21", "OD 24 21", "OS 20 21" },
                main.History.Statistics.Select(s => s.Side + " " + s.Pressure + " " + s.PressureTarget.ValueOD));
            // Visual acuity appears only for OD, where both consultations set 0.8.
            Assert.Equal(new decimal?[] { 0.8m, null, 0.8m, null }, main.History.Statistics.Select(s => s.VA));
            // The full history lists days newest first, each with its consultation, next to both
            // treatments.
            Assert.Equal(new[] { Newer, Older }, full.Days.Select(d => d.Date));
            Assert.Equal(new[] { _newer, _older }, full.Days.Select(d => d.Consultation));
            Assert.Equal(2, full.Treatments.Count());
            // One glasses entry and one subjective refraction, both from the newer consultation,
            // plus the older consultation's keratometry.
            Assert.Equal(2, refractions.Glasses.Count() + refractions.SubjectiveRefractions.Count());
            Assert.Same(_older, Assert.Single(refractions.Keratometries).Consultation);
            // Each show command navigates to its own history view.
            _navigation.Verify(n => n.ToFullHistory());
            _navigation.Verify(n => n.ToRefractionHistory());
        }
    }
}
