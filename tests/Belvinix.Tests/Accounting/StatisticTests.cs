/*
 * Checks the billing statistic's password gate and the drug statistic, with view models resolved
 * against an EditorScope's mocks. The password view model is tested on its own for the results it
 * raises on close. StatisticVM is then driven through queued password answers, and
 * DrugStatisticsVM goes from its biller list to the repository query.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Belvinix.Client.Modules.AccountingModule.ViewModels;
using Belvinix.Common.Data.ComplexTypes;
using Belvinix.Common.Data.Entities;
using Belvinix.Common.Interfaces.ComplexTypes;
using Belvinix.Common.Interfaces.Entities;
using Belvinix.Common.Interfaces.Repositories;
using Belvinix.Common.Ninject;
using Belvinix.Tests.Common;
using Moq;
using TestData.Builders;
using Xunit;

namespace Belvinix.Tests.Accounting
{
    /// <summary>
    /// The billing statistic behind its password, and the drug statistic. Both exports ask for a
    /// file through SaveFileDialog before EPPlus (4.5.3.3) writes it, so they are read, not run.
    /// </summary>
    [Collection(KernelCollection.Name)]
    public class StatisticTests
    {
        /// <summary>
        /// After a login that the user repository confirms for user 3, the dialog closes with true;
        /// cancel closes with false and sets DoCancel. StatisticVM asks again after false and
        /// selects the scope's user after true. A null answer leaves Doctors null and returns to
        /// the agenda once.
        /// </summary>
        [Fact]
        public async Task TheStatisticShowsTheLoggedInDoctorsFiguresOnceThePasswordMatchesAndCancelLeavesForTheAgenda()
        {
            using (var scope = new EditorScope())
            {
                var users = new Mock<IUserRepository>();
                users.Setup(u => u.CheckStatisticsPassowrd(3, "geheim")).ReturnsAsync(true);
                var password = new StatisticsPasswordVM(3, users.Object) { Password = "geheim" };
                var closed = new bool?[2];
                // DoCancel is read as each close fires, so the login's result goes to slot 0 and
                // the cancel's result to slot 1.
                password.CloseRequested += (s, e) => closed[password.DoCancel ? 1 : 0] = e.DialogResult;
                password.LoginCommand.Execute(null);
                password.CancelCommand.Execute(null);
                Assert.Equal(new bool?[] { true, false }, closed);
                Assert.True(password.Result && password.DoCancel);

                // A wrong password asks again; the right one shows the doctor's statistic.
                scope.Dialogs.SetupSequence(d => d.AskForStatisticsPassword(3)).ReturnsAsync(false).ReturnsAsync(true).ReturnsAsync((bool?)null);
                scope.Repository.Setup(r => r.GetBillingStatisticForDoctor(3, It.IsAny<DateTime>(), It.IsAny<DateTime>()))
                    .ReturnsAsync(new BillingStatistic { BillerName = "Dr. Medicus" });
                var vm = BelvinixInject.Get<StatisticVM>();
                await vm.OnNavigatedToAsync(null);
                vm.LastMonthCommand.Execute(null);

                Assert.Same(scope.User, vm.SelectedDoctor);
                var month = DateTime.Today.AddMonths(-1);
                // Last month runs from its first day to its last; if it had 30 days, the range is
                // day 1 to day 30.
                scope.Repository.Verify(r => r.GetBillingStatisticForDoctor(3, new DateTime(month.Year, month.Month, 1),
                    new DateTime(month.Year, month.Month, DateTime.DaysInMonth(month.Year, month.Month))));
                Assert.Equal("Dr. Medicus", vm.Statistic.BillerName);
                Assert.Equal(string.Format(vm.Strings.BillerTotal, "Dr. Medicus"), vm.Line3);

                var cancelled = BelvinixInject.Get<StatisticVM>();
                await cancelled.OnNavigatedToAsync(null);
                Assert.Null(cancelled.Doctors);
                scope.Navigation.Verify(n => n.ToAgenda(null), Times.Once);
            }
        }

        /// <summary>
        /// The biller list keeps doctors 5 and 3 and drops inactive doctor 4 and the assistant.
        /// Only ticked biller 3 is queried, in "fr" taken from the fr-CH UI culture, up to today.
        /// The drugs come back sorted by name.
        /// </summary>
        [Fact]
        public async Task TheDrugStatisticCountsTheTickedActiveBillersDrugsInTheUiLanguageByName()
        {
            using (var scope = new EditorScope())
            {
                Thread.CurrentThread.CurrentUICulture = new CultureInfo("fr-CH");
                var inactive = new DoctorBuilder().With(d => d.Id = 4).With(d => d.IsInactive = true).Get();
                var colleague = new DoctorBuilder().With(d => d.Id = 5).With(d => d.Token = "ab").Get();
                scope.Cache.Setup(c => c.AllUsers).Returns(new IUser[] { scope.User, inactive, colleague, new AssistantBuilder().Get() });
                // The setup answers only that query, so the asserted names show it was the query
                // made.
                scope.Repository.Setup(r => r.GetDrugStatistic(new[] { 3 }, It.IsAny<DateTime>(), DateTime.Today, "fr"))
                    .ReturnsAsync(new IDrugStatistic[] { new DrugStatistic { DrugName = "Timolol" }, new DrugStatistic { DrugName = "Atropin" } });
                var vm = BelvinixInject.Get<DrugStatisticsVM>();
                await vm.OnNavigatedToAsync(null);

                vm.Billers.First(b => b.Id == 3).IsSelected = true;
                vm.ShowCommand.Execute(null);

                Assert.Equal(new[] { 5, 3 }, vm.Billers.Select(b => b.Id));
                Assert.Equal(new[] { "Atropin", "Timolol" }, vm.StatisticEntries.Select(e => e.DrugName));
            }
        }
    }
}
