/*
 * Drives the invoice editor through an EditorScope whose repository, dialog, cache and navigation
 * mocks each test adds to before it opens an AccountingMainVM with scope.OpenEditor. Each test
 * then runs commands or panel view models. It checks the outcome on the view model or by verifying
 * repository and navigation calls. The verifications assume the scope's selected patient 8, its
 * invoice 5 and the language "de". Dialog answers are queued, so the order in which commands run
 * decides which answer each one gets.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Belvinix.Client.Modules.AccountingModule.Tools;
using Belvinix.Client.Modules.AccountingModule.Tools.Models;
using Belvinix.Client.Modules.AccountingModule.ViewModels;
using Belvinix.Common.Classes;
using Belvinix.Common.Data.ComplexTypes;
using Belvinix.Common.Data.Entities;
using Belvinix.Common.Enumerations;
using Belvinix.Common.Enums;
using Belvinix.Common.Interfaces.ComplexTypes;
using Belvinix.Common.Interfaces.Entities;
using Belvinix.Common.Interfaces.Services;
using Belvinix.Common.Ninject;
using Belvinix.Common.Tools;
using Belvinix.Tests.Common;
using Microsoft.Practices.Prism.Regions;
using Moq;
using TestData.Builders;
using Telerik.Windows.DragDrop.Behaviors;
using Xunit;

namespace Belvinix.Tests.Accounting
{
    /// <summary>
    /// The invoice editor (AccountingMainVM and its panels). Opening a patient's first invoice asks
    /// yes/no first, and deleting asks to confirm: both go through IChildWindowService, which cannot
    /// be mocked here (it has a WPF type, which Mono cannot load), so those paths are read, not run.
    /// </summary>
    [Collection(KernelCollection.Name)]
    public class InvoiceEditorTests
    {
        /// <summary>
        /// By default OpenEditor opens the invoice asked for. OpenCurrentInvoice with a null id
        /// looks up patient 8's current invoices and, when there is one id, opens it. Both must
        /// give the scope's invoice, with its positions in the positions panel, the scope's user as
        /// the provider for new positions, and an editable view.
        /// </summary>
        [Fact]
        public async Task TheEditorOpensTheInvoiceAskedForOrThePatientsOnlyCurrentOne()
        {
            using (var scope = new EditorScope())
            {
                scope.Repository.Setup(r => r.GetCurrentInvoiceIds(8)).ReturnsAsync(new[] { 5 });

                var asked = await scope.OpenEditor();
                var current = await scope.OpenEditor(AccountingMainAction.OpenCurrentInvoice, null);

                Assert.Same(scope.Invoice, asked.Invoice);
                Assert.Same(scope.Invoice, current.Invoice);
                Assert.Equal(scope.Invoice.InvoicePositions, current.InvoicePositionsVM.InvoicePositions);
                Assert.Same(scope.User, current.InvoiceVM.NewServiceProvider);
                Assert.False(current.IsReadOnly);
            }
        }

        [Fact]
        public async Task SeveralCurrentInvoicesAreChosenFromAndNoChoiceLeadsToTheOverview()
        {
            using (var scope = new EditorScope())
            {
                scope.Repository.Setup(r => r.GetCurrentInvoiceIds(8)).ReturnsAsync(new[] { 5, 6 });
                // The first open gets the scope's invoice back from SelectInvoice and shows it.
                // The second gets null, so Invoice stays null and the editor goes to the invoice
                // overview, exactly once.
                scope.Dialogs.SetupSequence(d => d.SelectInvoice()).ReturnsAsync(scope.Invoice).ReturnsAsync((IInvoice)null);

                var chosen = await scope.OpenEditor(AccountingMainAction.OpenCurrentInvoice, null);
                var none = await scope.OpenEditor(AccountingMainAction.OpenCurrentInvoice, null);

                Assert.Same(scope.Invoice, chosen.Invoice);
                Assert.Null(none.Invoice);
                scope.Navigation.Verify(n => n.ToInvoiceOverview(), Times.Once);
            }
        }

        /// <summary>
        /// Navigating the open editor again after the selected patient changes must load the new
        /// patient's invoice. Patient 9 has only invoice 7, while SelectInvoice would still answer
        /// invoice 5. So only opening patient 9's single current invoice directly passes the final
        /// check.
        /// </summary>
        [Fact]
        public async Task AnInvoiceChosenForOnePatientIsNotReopenedForTheNext()
        {
            using (var scope = new EditorScope())
            {
                var other = new InvoiceBuilder().With(i => i.Id = 7).With(i => i.PatientId = 9)
                    .With(i => i.DiagnosisEntries = new List<DiagnosisEntry>()).Get();
                scope.Repository.Setup(r => r.GetCurrentInvoiceIds(8)).ReturnsAsync(new[] { 5, 6 });
                scope.Repository.Setup(r => r.GetCurrentInvoiceIds(9)).ReturnsAsync(new[] { 7 });
                scope.Repository.Setup(r => r.GetInvoiceForEdit(7)).ReturnsAsync(other);
                scope.Dialogs.Setup(d => d.SelectInvoice()).ReturnsAsync(scope.Invoice);
                var vm = await scope.OpenEditor(AccountingMainAction.OpenCurrentInvoice, null);

                scope.Patients.Object.SelectedPatientId = 9;
                // The parameters repeat what OpenEditor passes for OpenCurrentInvoice with no id,
                // and they reach the existing view model as a second navigation.
                var parameters = new NavigationParameters();
                parameters.Add(NavigationParameterNames.AccountingMainAction, AccountingMainAction.OpenCurrentInvoice);
                parameters.Add(NavigationParameterNames.Id, null);
                await vm.OnNavigatedToAsync(new NavigationContext(null, null, parameters));

                Assert.Same(other, vm.Invoice);
            }
        }

        /// <summary>
        /// "Ha" must find the consumable both among the frequent suggestions and among the cached
        /// consumables, and "Di" must find the drug. Each list holds one item wrapping the cached
        /// instance.
        /// </summary>
        [Fact]
        public async Task TheFilterFindsSuggestionsAndCachedItemsWhateverTheCaseOfThePattern()
        {
            using (var scope = new EditorScope())
            {
                var plaster = new ServiceBuilder().Consumable().WithTexts().Get();
                var drug = new ServiceBuilder().Drug().WithTexts().Get();
                scope.Cache.Setup(c => c.FrequentSuggestions).Returns(new IService[] { plaster });
                scope.Cache.Setup(c => c.Consumables).Returns(new IService[] { plaster });
                scope.Cache.Setup(c => c.Drugs).Returns(new IService[] { drug });
                var positions = new PositionsVM(await scope.OpenEditor());
                await positions.OnNavigatedToAsync(null);

                positions.FilterCommand.Execute("Ha");
                Assert.Same(plaster, positions.Suggestions.Single().Service);
                Assert.Same(plaster, positions.Consumables.Single().Service);
                positions.FilterCommand.Execute("Di");
                Assert.Same(drug, positions.Drugs.Single().Service);
            }
        }

        /// <summary>
        /// A non-lateral service gives one position without a side, and each lateral one asks
        /// SelectSide. IsBoth yields a Left and a Right position, and Right alone yields one Right.
        /// So the three adds give the sides null, Left, Right, Right and four repository adds, and
        /// the positions hold copies rather than the passed service.
        /// </summary>
        [Fact]
        public async Task AServiceBecomesOnePositionWithoutSideAndOnePerChosenSide()
        {
            using (var scope = new EditorScope())
            {
                var vm = await scope.OpenEditor();
                scope.Dialogs.SetupSequence(d => d.SelectSide())
                    .ReturnsAsync(new SideTypeResult { IsBoth = true, Side = SideType.None })
                    .ReturnsAsync(new SideTypeResult { Side = SideType.Right });
                var plain = AddableConverter.FromService(new ServiceBuilder().Tarmed().With(s => s.IsLateral = false).Get());
                var lateral = AddableConverter.FromService(new ServiceBuilder().Tarmed().With(s => s.IsLateral = true).Get());

                vm.PositionsVM.AddCommand.Execute(plain);
                vm.PositionsVM.AddCommand.Execute(lateral);
                vm.PositionsVM.AddCommand.Execute(lateral);

                // The opened invoice already holds five positions, so Skip(5) leaves the added
                // ones in the order they were added.
                var added = vm.InvoicePositionsVM.InvoicePositions.Skip(5).ToList();
                Assert.Equal(new int?[] { null, SideType.Left.Value, SideType.Right.Value, SideType.Right.Value }, added.Select(p => p.Side));
                Assert.All(added, p => Assert.Same(scope.User, p.ServiceProvider));
                Assert.NotSame(lateral.Service, added[1].Service);
                scope.Repository.Verify(r => r.Add(It.IsAny<IInvoicePosition>()), Times.Exactly(4));
            }
        }

        /// <summary>
        /// On save, an entry whose diagnosis was unticked is removed and a newly ticked diagnosis
        /// gets exactly one new entry; the kept one gets none. Then the repository saves and
        /// today's agenda opens.
        /// </summary>
        [Fact]
        public async Task SavingAppliesTheDiagnosesThenReturnsToTheAgenda()
        {
            using (var scope = new EditorScope())
            {
                var kept = new DiagnosisBuilder().With(d => d.Id = 1).Get();
                var dropped = new DiagnosisBuilder().With(d => d.Id = 2).Get();
                var added = new DiagnosisBuilder().With(d => d.Id = 3).Get();
                var droppedEntry = new DiagnosisEntry { DiagnosisId = 2 };
                scope.Invoice.DiagnosisEntries.Add(new DiagnosisEntry { DiagnosisId = 1 });
                scope.Invoice.DiagnosisEntries.Add(droppedEntry);
                // The chapter P TI diagnoses come back as 3, 2, 1. Those with an entry on the
                // invoice open ticked, so ordered by id the flags are true, true, false.
                scope.Repository.Setup(r => r.GetDiagnosesForTypeAndChapter(DiagnosisType.TiCode.Value, TiChapterType.P.Value))
                    .ReturnsAsync(new IDiagnosis[] { added, dropped, kept });
                var vm = await scope.OpenEditor();

                Assert.Equal(new[] { true, true, false }, vm.DiagnosisVM.TiDiagnoses.OrderBy(d => d.Id).Select(d => d.IsSelected));
                // The flags are changed on the returned instances, relying on the panel holding
                // these same objects.
                dropped.IsSelected = false;
                added.IsSelected = true;
                vm.SaveCommand.Execute(null);

                scope.Repository.Verify(r => r.Remove<IDiagnosisEntry>(droppedEntry));
                scope.Repository.Verify(r => r.Add(It.Is<IDiagnosisEntry>(e => e.DiagnosisId == 3)));
                scope.Repository.Verify(r => r.Add(It.IsAny<IDiagnosisEntry>()), Times.Once);
                scope.Repository.Verify(r => r.Save());
                scope.Navigation.Verify(n => n.ToAgendaToday());
            }
        }

        /// <summary>
        /// Dropping block B2 at index 0 reorders the list. Saving then sends each block's user
        /// entry with its new position counted from 0: entry 12 at 0, 10 at 1 and 11 at 2, although
        /// they were stored at 5 to 7. The invoice itself is saved only after UpdateBlockOrder's
        /// task, completed by hand here, has finished.
        /// </summary>
        [Fact]
        public async Task ABlockDraggedToTheTopIsSavedFirstInTheUsersOrder()
        {
            using (var scope = new EditorScope())
            {
                var blocks = Enumerable.Range(0, 3).Select(i => new InvoiceBlockBuilder().With(b => b.Name = "B" + i).With(b => b.Entries =
                    new List<InvoiceBlockUser> { new InvoiceBlockUser { Id = 10 + i, UserId = scope.User.Id, Position = 5 + i } }).Get()).ToList();
                scope.Cache.Setup(c => c.UserInvoiceBlocks).Returns(blocks);
                IEnumerable<IBlockPositionUpdate> saved = null;
                var stored = new TaskCompletionSource<bool>();
                // The updates are copied with ToList on arrival, so the later check does not
                // depend on reading the passed sequence again.
                scope.Repository.Setup(r => r.UpdateBlockOrder(It.IsAny<IEnumerable<IBlockPositionUpdate>>()))
                    .Callback<IEnumerable<IBlockPositionUpdate>>(u => saved = u.ToList()).Returns(stored.Task);
                var vm = await scope.OpenEditor();

                var last = vm.BlocksVM.Blocks[2];
                // Drop is called directly with the state that a drag of the last block onto the
                // top of the list would carry.
                new PositionDragDropBehavior().Drop(new DragDropState { InsertIndex = 0, DraggedItems = new[] { last }, DestinationItemsSource = vm.BlocksVM.Blocks });
                vm.SaveCommand.Execute(null);

                Assert.Equal(new[] { "B2", "B0", "B1" }, vm.BlocksVM.Blocks.Select(b => b.Name));
                Assert.Equal(new[] { (12, 0), (10, 1), (11, 2) }, saved.Select(u => (u.BlockUserId, u.Position)));
                // The invoice is saved once the block order is.
                scope.Repository.Verify(r => r.Save(), Times.Never);
                stored.SetResult(true);
                scope.Repository.Verify(r => r.Save());
            }
        }

        /// <summary>
        /// Validate returns Notice, Severe, Ok. The panel must list them as Ok, Notice, Severe,
        /// ordered by type rather than as returned.
        /// </summary>
        [Fact]
        public async Task TheInvoicesWarningsAreShownByType()
        {
            using (var scope = new EditorScope())
            {
                scope.Repository.Setup(r => r.Validate(5, "de")).ReturnsAsync(new IWarning[]
                    { new Warning(WarningType.Notice, "n"), new Warning(WarningType.Severe, "s"), new Warning(WarningType.Ok, "o") });

                var vm = await scope.OpenEditor();

                Assert.Equal(new[] { "o", "n", "s" }, vm.ValidationVM.ValidationMessages.Select(w => w.Text));
            }
        }

        /// <summary>
        /// Each command acts on invoice 5 in "de". Printing also has the document service show
        /// invoice 5, and Mock.Get needs the kernel's IDocumentService to be a Moq mock.
        /// </summary>
        [Fact]
        public async Task SendPrintAndReopenActOnTheOpenInvoice()
        {
            using (var scope = new EditorScope())
            {
                var vm = await scope.OpenEditor();

                vm.SendInvoiceCommand.Execute(null);
                vm.PrintInvoiceCommand.Execute(null);
                vm.ReopenInvoiceCommand.Execute(null);

                scope.Repository.Verify(r => r.SendInvoice(5, "de"));
                scope.Repository.Verify(r => r.PrintInvoice(5, "de"));
                Mock.Get(BelvinixInject.Get<IDocumentService>()).Verify(d => d.ShowInvoice(5));
                scope.Repository.Verify(r => r.ReopenInvoice(5));
            }
        }

        /// <summary>
        /// ShowManualStatusChange is asked with the current Open state. The null answer changes and
        /// saves nothing. The processed Rejected answer is added and sets the invoice to Rejected.
        /// It is then saved, and the repository is recycled before the invoice reloads, which makes
        /// two GetInvoiceForEdit(5) calls counting the first open.
        /// </summary>
        [Fact]
        public async Task AChosenStatusIsAppliedAndSavedAndACancelledOneChangesNothing()
        {
            using (var scope = new EditorScope())
            {
                var rejected = new InvoiceStatusRejected { Id = 2, IsProcessed = true };
                scope.Dialogs.SetupSequence(d => d.ShowManualStatusChange(InvoiceStatusType.Open))
                    .ReturnsAsync((IInvoiceStatus)null).ReturnsAsync(rejected);
                var vm = await scope.OpenEditor();

                vm.ChangeInvoiceStatusCommand.Execute(null);
                scope.Repository.Verify(r => r.Save(), Times.Never);
                vm.ChangeInvoiceStatusCommand.Execute(null);

                Assert.Equal(InvoiceStatusType.Rejected, scope.Invoice.State);
                scope.Repository.Verify(r => r.Add<IInvoiceStatus>(rejected));
                scope.Repository.Verify(r => r.Save());
                scope.Repository.Verify(r => r.Recycle());
                scope.Repository.Verify(r => r.GetInvoiceForEdit(5), Times.Exactly(2));
            }
        }

        /// <summary>
        /// SelectDate is offered only today. Its first answer, null, generates nothing. The second
        /// picks today, so positions are generated once, for invoice 5, today and
        /// EmergencyFlatRateType.C, and then saved.
        /// </summary>
        [Fact]
        public async Task EmergencyPositionsAreGeneratedOnlyForAChosenDay()
        {
            using (var scope = new EditorScope())
            {
                IEnumerable<DateTime> offered = null;
                // Returns takes a factory, so each call dequeues the next answer instead of
                // reusing the first.
                var answers = new Queue<DateTime?>(new DateTime?[] { null, DateTime.Today });
                scope.Dialogs.Setup(d => d.SelectDate(It.IsAny<IEnumerable<DateTime>>()))
                    .Callback<IEnumerable<DateTime>>(c => offered = c.ToList()).Returns(() => Task.FromResult(answers.Dequeue()));
                var vm = await scope.OpenEditor();

                vm.AddEmergencyPositionsCommand.Execute("2");
                vm.AddEmergencyPositionsCommand.Execute("2");

                Assert.Equal(new[] { DateTime.Today }, offered);
                scope.Repository.Verify(r => r.GenerateEmergencyInvoicePositions(It.IsAny<int>(), It.IsAny<DateTime>(), It.IsAny<int?>()), Times.Once);
                scope.Repository.Verify(r => r.GenerateEmergencyInvoicePositions(5, DateTime.Today, EmergencyFlatRateType.C.Value));
                scope.Repository.Verify(r => r.Save());
            }
        }

        /// <summary>
        /// Cancel clears the date dialog's preset SelectedDate and the Rejected status that
        /// LoadData created for the status dialog's type. With type Undefined, that dialog cannot
        /// save.
        /// </summary>
        [Fact]
        public void CancelledDialogsHandBackNoDateAndNoStatus()
        {
            using (new KernelScope())
            {
                var date = new SelectDateVM(new[] { DateTime.Today }, null) { SelectedDate = DateTime.Today };
                var status = new ChangeInvoiceStatusVM(InvoiceStatusType.Rejected);
                status.LoadData().Wait();
                Assert.IsType<InvoiceStatusRejected>(status.InvoiceStatus);

                date.CancelCommand.Execute(null);
                status.CancelCommand.Execute(null);

                Assert.Null(date.SelectedDate);
                Assert.Null(status.InvoiceStatus);
                status.Type = InvoiceStatusType.Undefined;
                Assert.False(status.CanSave);
            }
        }
    }
}
