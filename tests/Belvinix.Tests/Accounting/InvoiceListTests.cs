/*
 * Drives the invoice list view models, the per-patient invoice overview and the home-screen
 * statistic. Each is resolved from the Ninject kernel, so its dependencies come from the mocks an
 * EditorScope sets up. Lists load through OnNavigatedToAsync with a null context, and then their
 * commands run and the repository and navigation mocks are verified. The overview and the
 * rejection list reload from the repository after a change, which the tests count through call
 * totals.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Belvinix.Client.Modules.AccountingModule.ViewModels;
using Belvinix.Common.Data.ComplexTypes;
using Belvinix.Common.Enumerations;
using Belvinix.Common.Events;
using Belvinix.Common.Interfaces.ComplexTypes;
using Belvinix.Common.Interfaces.Repositories;
using Belvinix.Common.Ninject;
using Belvinix.Common.ViewModel;
using Belvinix.Tests.Common;
using GalaSoft.MvvmLight.Command;
using Microsoft.Practices.Prism.PubSubEvents;
using Moq;
using TestData.Builders.Complex;
using Xunit;

namespace Belvinix.Tests.Accounting
{
    /// <summary>
    /// The invoice lists, the invoice overview and the home statistic. Reminding asks yes/no through
    /// IChildWindowService first, which has a WPF type that Mono cannot load, so it is read, not run.
    /// </summary>
    [Collection(KernelCollection.Name)]
    public class InvoiceListTests
    {
        /// <summary>
        /// Each of the six list view models loads its one summary from its own repository call.
        /// Editing that summary selects patient 7 and opens invoice 42, six navigations in all.
        /// </summary>
        [Fact]
        public async Task EachInvoiceListLoadsItsSummariesAndOpensTheChosenInvoiceForItsPatient()
        {
            using (var scope = new EditorScope())
            {
                // An IUserRepository mock is bound as a constant before any list is resolved from
                // the kernel.
                BelvinixInject.Kernel.Bind<IUserRepository>().ToConstant(Mock.Of<IUserRepository>());
                var open = new OpenInvoiceSummary { InvoiceId = 42, PatientId = 7 };
                var invalid = new InvalidInvoiceSummary { InvoiceId = 42, PatientId = 7 };
                var sent = new SentInvoiceSummary { InvoiceId = 42, PatientId = 7 };
                var rejected = new RejectedInvoiceSummary { InvoiceId = 42, PatientId = 7 };
                var reminded = new RemindedInvoiceSummary { InvoiceId = 42, PatientId = 7 };
                var paid = new PaidInvoiceSummary { InvoiceId = 42, PatientId = 7 };
                scope.Repository.Setup(r => r.GetOpenInvoices()).ReturnsAsync(new[] { open });
                scope.Repository.Setup(r => r.GetInvalidInvoices()).ReturnsAsync(new[] { invalid });
                scope.Repository.Setup(r => r.GetSentInvoices()).ReturnsAsync(new[] { sent });
                scope.Repository.Setup(r => r.GetRejectedInvoices()).ReturnsAsync(new[] { rejected });
                scope.Repository.Setup(r => r.GetRemindedInvoices()).ReturnsAsync(new[] { reminded });
                scope.Repository.Setup(r => r.GetPaidInvoices()).ReturnsAsync(new[] { paid });

                await OpensItsInvoice<OpenVM, IOpenInvoiceSummary>(scope, open, vm => vm.SearchResult, vm => vm.EditInvoiceCommand);
                await OpensItsInvoice<InvalidVM, IInvalidInvoiceSummary>(scope, invalid, vm => vm.SearchResult, vm => vm.EditInvoiceCommand);
                await OpensItsInvoice<SentVM, ISentInvoiceSummary>(scope, sent, vm => vm.SearchResult, vm => vm.EditInvoiceCommand);
                await OpensItsInvoice<RejectedVM, IRejectedInvoiceSummary>(scope, rejected, vm => vm.SearchResult, vm => vm.EditInvoiceCommand);
                await OpensItsInvoice<RemindedVM, IRemindedInvoiceSummary>(scope, reminded, vm => vm.SearchResult, vm => vm.EditInvoiceCommand);
                await OpensItsInvoice<PaidVM, IPaidInvoiceSummary>(scope, paid, vm => vm.SearchResult, vm => vm.EditInvoiceCommand);

                scope.Navigation.Verify(n => n.ToEditInvoice(42), Times.Exactly(6));
            }
        }

        /// <summary>
        /// Resolves one list type and sets the selected patient to 0, so the later check for 7
        /// proves the edit changed it. It then loads with a null context, edits the summary, and
        /// checks that the summary is the list's only item. The two delegates pick the list and the
        /// edit command for each type.
        /// </summary>
        private static async Task OpensItsInvoice<TVM, TSummary>(EditorScope scope, TSummary summary,
            Func<TVM, IEnumerable<TSummary>> list, Func<TVM, RelayCommand<TSummary>> edit) where TVM : ViewModelBase
        {
            var vm = BelvinixInject.Get<TVM>();
            scope.Patients.Object.SelectedPatientId = 0;

            await vm.OnNavigatedToAsync(null);
            edit(vm).Execute(summary);

            // Assert.Same shows that the list keeps the repository's summary object itself.
            Assert.Same(summary, list(vm).Single());
            Assert.Equal(7, scope.Patients.Object.SelectedPatientId);
        }

        /// <summary>
        /// Ticking the unprocessed rejection with status id 9 stores processed as true and loads
        /// the list again. So GetRejectedInvoices runs twice, on navigation and after the tick.
        /// </summary>
        [Fact]
        public async Task TickingARejectionFlipsItsProcessedFlagAndReloads()
        {
            using (var scope = new EditorScope())
            {
                var rejection = new RejectedInvoiceSummary { StatusId = 9, IsProcessed = false };
                scope.Repository.Setup(r => r.GetRejectedInvoices()).ReturnsAsync(new[] { rejection });
                var vm = BelvinixInject.Get<RejectedVM>();
                await vm.OnNavigatedToAsync(null);

                vm.TickCommand.Execute(rejection);

                scope.Repository.Verify(r => r.SetProcessedFlag(9, true));
                scope.Repository.Verify(r => r.GetRejectedInvoices(), Times.Exactly(2));
            }
        }

        /// <summary>
        /// Patient 8's summaries are split into status panels. Open holds invoice 1, and Sent holds
        /// 2 and then the three-day-older 3. Panels with nothing, such as Incorrect, start hidden
        /// until ShowAllPanels.
        /// </summary>
        [Fact]
        public async Task TheOverviewShowsThePatientsInvoicesByStatusAndMovesADroppedOne()
        {
            using (var scope = new EditorScope())
            {
                var open = new InvoiceSummaryBuilder().Open().With(s => s.Id = 1).Get();
                var sent = new InvoiceSummaryBuilder().Sent().With(s => s.Id = 2).Get();
                var older = new InvoiceSummaryBuilder().Sent().With(s => s.Id = 3).With(s => s.StatusDate = DateTime.Today.AddDays(-3)).Get();
                scope.Repository.Setup(r => r.GetSummariesForPatient(8)).ReturnsAsync(new IInvoiceSummary[] { older, open, sent });
                var vm = BelvinixInject.Get<InvoiceOverviewVM>();
                await vm.OnNavigatedToAsync(null);

                Assert.Equal(new[] { open }, vm.Open.Invoices);
                Assert.Equal(new[] { sent, older }, vm.Sent.Invoices);
                Assert.Equal(new[] { true, false, true }, new[] { vm.Open, vm.Incorrect, vm.Sent }.Select(p => p.IsVisible));
                vm.ShowAllPanels();
                Assert.All(vm.Panels, p => Assert.True(p.IsVisible));

                // Moving invoice 1 to the status it already has does not update it. Moving it to
                // Sent updates it with a null comment and reloads, which makes two summary loads.
                await vm.ChangeInvoiceStatus(open, InvoiceStatusType.Open);
                await vm.ChangeInvoiceStatus(open, InvoiceStatusType.Sent);

                scope.Repository.Verify(r => r.UpdateInvoiceStatus(It.IsAny<int>(), It.IsAny<InvoiceStatusType>(), It.IsAny<string>()), Times.Once);
                scope.Repository.Verify(r => r.UpdateInvoiceStatus(1, InvoiceStatusType.Sent, null));
                scope.Repository.Verify(r => r.GetSummariesForPatient(8), Times.Exactly(2));
            }
        }

        /// <summary>
        /// Publishing HomeScreenLoadedEvent loads the invoice statistic into the view model, and
        /// LookupRejectedCommand opens the invoice overview.
        /// </summary>
        [Fact]
        public void TheHomeStatisticReloadsWithTheHomeScreenAndLeadsToTheOverview()
        {
            using (var scope = new EditorScope())
            {
                var statistic = new InvoiceStatistic { AmountRejected = 2 };
                scope.Repository.Setup(r => r.GetInvoiceStatistic()).ReturnsAsync(statistic);
                // The view model is resolved before publishing, because it must already be
                // subscribed for Statistic to be set.
                var vm = BelvinixInject.Get<UserInvoiceStatisticVM>();

                BelvinixInject.Get<IEventAggregator>().GetEvent<HomeScreenLoadedEvent>().Publish(null);
                vm.LookupRejectedCommand.Execute(null);

                Assert.Same(statistic, vm.Statistic);
                scope.Navigation.Verify(n => n.ToInvoiceOverview());
            }
        }
    }
}
