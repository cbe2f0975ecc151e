/*
 * Each test resolves one accounting settings view model from the kernel inside an EditorScope,
 * awaits OnNavigatedToAsync(null) so the view model loads its data from the mocked repositories,
 * and then runs its commands. It then checks the view model's state and verifies the calls made on
 * the mocks. Every test body stays inside using, because the scope's Dispose rethrows what the
 * async commands threw. The class belongs to the KernelCollection xUnit collection, so its tests
 * do not run in parallel with other tests of that collection that also change the BelvinixInject
 * kernel.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Belvinix.Client.Modules.AccountingModule.Tools.Models;
using Belvinix.Client.Modules.AccountingModule.ViewModels;
using Belvinix.Common.Classes;
using Belvinix.Common.Config;
using Belvinix.Common.Config.Accounting;
using Belvinix.Common.Data.Entities;
using Belvinix.Common.Enumerations;
using Belvinix.Common.Interfaces.Entities;
using Belvinix.Common.Interfaces.Repositories;
using Belvinix.Common.Ninject;
using Belvinix.DataAccess;
using Belvinix.Tests.Common;
using Moq;
using TestData.Builders;
using Xunit;

namespace Belvinix.Tests.Accounting
{
    /// <summary>
    /// The accounting settings, each saved through its repository and the cache refreshed. Deleting
    /// a block, a service (refused while it is used) or a tax point value, and every reset, asks
    /// first through IChildWindowService, which has a WPF type that Mono cannot load, so those paths
    /// are read, not run.
    /// </summary>
    [Collection(KernelCollection.Name)]
    public class AccountingSettingsTests
    {
        /// <summary>
        /// EditorScope's constructor sets up the kernel first; only then is IEntityFactory bound to
        /// the real EntityFactory on top of it.
        /// </summary>
        private static EditorScope Scope()
        {
            var scope = new EditorScope();
            BelvinixInject.Kernel.Bind<IEntityFactory>().To<EntityFactory>();
            return scope;
        }

        [Fact]
        public async Task ANewBlockOfTheUserGetsALateralServiceOnTheChosenSidesAndAnotherOnNoneAndIsSaved()
        {
            using (var scope = Scope())
            {
                // Answering the side dialog with IsBoth makes the lateral Tarmed service below
                // turn into one position per side, Left and Right.
                scope.Dialogs.Setup(d => d.SelectSide()).ReturnsAsync(new SideTypeResult { IsBoth = true });
                var vm = BelvinixInject.Get<BlockSettingsVM>();
                await vm.OnNavigatedToAsync(null);

                vm.NewCommand.Execute(null);
                vm.Block.Name = "Kontrolle";
                // One lateral service gives two positions, and the drug below gives one without a
                // side, so three positions are added in all.
                vm.AddCommand.Execute(AddableConverter.FromService(new ServiceBuilder().Tarmed().With(s => s.IsLateral = true).Get()));
                vm.AddCommand.Execute(AddableConverter.FromService(new ServiceBuilder().Drug().With(s => s.Id = 2).Get()));
                vm.SaveCommand.Execute(null);

                // The order of the sides follows the order of the adds: Left and Right for the
                // lateral service, then None for the drug.
                Assert.Equal(new int?[] { SideType.Left.Value, SideType.Right.Value, SideType.None.Value }, vm.Positions.Select(p => p.Side));
                // User 3 is the scope's logged-in doctor, so the new block is linked to the
                // current user only.
                Assert.Equal(new[] { 3 }, vm.Block.InvoiceBlockUser.Select(u => u.UserId));
                scope.Repository.Verify(r => r.Add(It.IsAny<IInvoiceBlockPosition>()), Times.Exactly(3));
                scope.Repository.Verify(r => r.Add(vm.Block));
                scope.Repository.Verify(r => r.Save());
                scope.Cache.Verify(c => c.UpdateCache());
            }
        }

        [Fact]
        public async Task TheUsersFavouritesAreAddedRemovedAndSavedThenReloaded()
        {
            using (var scope = Scope())
            {
                Func<int, string, InvoiceFavourite> favourite = (staff, code) => new InvoiceFavouriteBuilder()
                    .With(f => f.StaffId = staff).With(f => f.Service = new ServiceBuilder().Tarmed().With(s => s.Code = code).Get()).Get();
                // There are three favourites, two of staff 3 (codes B and A) and one of staff 4.
                // The load keeps only those of user 3, the logged-in doctor, and sorts them by
                // code, which gives A, B.
                scope.Repository.Setup(r => r.GetInvoiceFavouritesForEdit(3)).ReturnsAsync(new[] { favourite(3, "B"), favourite(4, "C"), favourite(3, "A") });
                var vm = BelvinixInject.Get<FavouriteSettingsVM>();
                await vm.OnNavigatedToAsync(null);
                Assert.Equal(new[] { "A", "B" }, vm.Favourites.Select(f => f.Service.Code));

                var drug = new ServiceBuilder().Drug().With(s => s.Id = 2).Get();
                vm.AddCommand.Execute(AddableConverter.FromService(drug));
                // This is favourite A, the first after sorting.
                var removed = vm.Favourites.First();
                vm.DeleteCommand.Execute(removed);

                // After A is removed, B stays first and the newly added drug comes after it, so
                // new favourites are appended at the end.
                Assert.Equal(new[] { "B", drug.Code }, vm.Favourites.Select(f => f.Service.Code));
                // The new favourite belongs to the logged-in staff 3 and points at the drug's Id
                // 2.
                scope.Repository.Verify(r => r.Add(It.Is<IInvoiceFavourite>(f => f.StaffId == 3 && f.ServiceId == 2)));
                scope.Repository.Verify(r => r.Remove(removed));
                vm.SaveCommand.Execute(null);
                scope.Repository.Verify(r => r.Save());
                scope.Repository.Verify(r => r.Recycle());
                scope.Cache.Verify(c => c.UpdateCache());
                // The favourites are fetched twice, once when navigating to the view and once
                // again after the save.
                scope.Repository.Verify(r => r.GetInvoiceFavouritesForEdit(3), Times.Exactly(2));
            }
        }

        [Fact]
        public async Task ANewDrugGetsItsTariffAPriceFromThisMonthAndItsTextAndIsSaved()
        {
            using (var scope = Scope())
            {
                // There is one service of each kind. The assertion below shows that the Tarmed one
                // lands in none of the three lists.
                scope.Repository.Setup(r => r.GetServicesForEdit()).ReturnsAsync(new IService[]
                {
                    new ServiceBuilder().Drug().Get(), new ServiceBuilder().Consumable().Get(), new ServiceBuilder().Custom().Get(), new ServiceBuilder().Tarmed().Get()
                });
                var vm = BelvinixInject.Get<ServiceSettingsVM>();
                await vm.OnNavigatedToAsync(null);
                Assert.Equal((1, 1, 1), (vm.Drugs.Count, vm.Consumables.Count, vm.CustomServices.Count));

                vm.NewServiceCommand.Execute(null);
                vm.Service.Code = "765432";
                vm.TextDe = "Tropfen";
                vm.SaveCommand.Execute(null);

                // Single also checks that a new service gets exactly one price.
                var price = vm.Service.ServicePrices.Single();
                Assert.Equal((ServiceType.Drug.Value, ServiceTariffType.PharmaPlus20.Code, 1m, "Tropfen"), (vm.Service.Type, vm.Service.Tariff, vm.Service.StandardAmount, vm.TextDe));
                // The first price runs from the first of the current month to DateTime.MaxValue,
                // at 0.
                Assert.Equal((new DateTime(DateTime.Today.Year, DateTime.Today.Month, 1), DateTime.MaxValue, (decimal?)0), (price.ValidFrom, price.ValidTo, price.Price));
                scope.Repository.Verify(r => r.Add(vm.Service));
                scope.Repository.Verify(r => r.Add(price));
                scope.Repository.Verify(r => r.Add(It.Is<IServiceText>(t => t.Language == "de")));
                scope.Repository.Verify(r => r.Save());
                scope.Cache.Verify(c => c.UpdateCache());
                // The services are fetched twice, once on load and once after the save.
                scope.Repository.Verify(r => r.GetServicesForEdit(), Times.Exactly(2));
            }
        }

        [Fact]
        public async Task APriceAddedAfterOneFromThisMonthStartsNextMonthAndBothPeriodsStayValid()
        {
            using (var scope = Scope())
            {
                // Taking the first of this month makes the existing price match the one a new
                // service would get.
                var month = new DateTime(DateTime.Today.Year, DateTime.Today.Month, 1);
                var drug = new ServiceBuilder().Drug().With(s => s.ServicePrices = new List<ServicePrice>
                    { new ServicePrice { ValidFrom = month, ValidTo = DateTime.MaxValue, Price = 5m } }).Get();
                scope.Repository.Setup(r => r.GetServicesForEdit()).ReturnsAsync(new IService[] { drug });
                var vm = BelvinixInject.Get<ServiceSettingsVM>();
                await vm.OnNavigatedToAsync(null);

                vm.AddPriceCommand.Execute(drug);

                // The open price is closed on the last day of this month (next month's first minus
                // one day). The new price takes over from next month's first up to MaxValue and
                // copies the amount 5, so the two periods meet without a gap.
                Assert.Equal(new[] { (month, month.AddMonths(1).AddDays(-1), (decimal?)5m), (month.AddMonths(1), DateTime.MaxValue, (decimal?)5m) },
                    drug.ServicePrices.OrderBy(p => p.ValidFrom).Select(p => (p.ValidFrom, p.ValidTo, p.Price)));
                scope.Repository.Verify(r => r.Add(It.IsAny<IServicePrice>()));
            }
        }

        [Fact]
        public async Task ATaxPointValueIsAddedFromTheTemplateAndAllAreSaved()
        {
            using (var scope = Scope())
            {
                // One tax point value already exists, 0.89, so the list after the add shows it
                // first.
                scope.Repository.Setup(r => r.GetAll<ITaxPointValue>()).ReturnsAsync(new ITaxPointValue[] { new TaxPointValue { Value = 0.89m } });
                var vm = BelvinixInject.Get<TaxPointValueSettingsVM>();
                await vm.OnNavigatedToAsync(null);
                var template = vm.TaxPointValue;
                // The template defaults to KVG, no canton, valid from the first of the current
                // month.
                Assert.Equal((BillingLawType.Kvg.Value, null, new DateTime(DateTime.Today.Year, DateTime.Today.Month, 1)), (template.BillingLaw, template.Canton, template.ValidFrom));

                template.Canton = CantonType.Zh.Value;
                template.Value = 0.95m;
                vm.AddCommand.Execute(null);
                vm.SaveCommand.Execute(null);

                Assert.Equal(new[] { 0.89m, 0.95m }, vm.TaxPointValues.Select(t => t.Value));
                // After the add, a fresh template replaces the one just added. The added object
                // itself is what goes to the repository.
                Assert.NotSame(template, vm.TaxPointValue);
                scope.Repository.Verify(r => r.Add(template));
                scope.Repository.Verify(r => r.Save());
                scope.Cache.Verify(c => c.UpdateCache());
            }
        }

        [Fact]
        public async Task TheUserSettingsAreTitledByBillerAndWrittenIntoTheConfigurationFetchedAnew()
        {
            using (var scope = Scope())
            {
                var settings = new Mock<ISettingsRepository>();
                // Each call builds a new config with two biller settings: one for biller 3 and one
                // with no biller.
                Func<BelvinixServerConfig> config = () => new BelvinixServerConfig
                {
                    AccountingConfig = new AccountingConfig { BillerSpecificSettings = new List<AccountingSetting> { new AccountingSetting { BillerId = 3 }, new AccountingSetting() } }
                };
                var saved = config();
                // The first GetServerConfig call feeds the view; the second returns saved. Saving
                // therefore writes into a configuration fetched anew, not into the one loaded.
                settings.SetupSequence(s => s.GetServerConfig()).ReturnsAsync(config()).ReturnsAsync(saved);
                // Rebind replaces the plain ISettingsRepository mock that EditorScope binds.
                BelvinixInject.Kernel.Rebind<ISettingsRepository>().ToConstant(settings.Object);
                var vm = BelvinixInject.Get<UserSettingsVM>();
                await vm.OnNavigatedToAsync(null);
                // Biller 3 is the scope's User and is titled "fm"; the setting without a biller is
                // titled "?".
                Assert.Equal(new[] { string.Format(vm.Strings.SettingFor, "fm"), string.Format(vm.Strings.SettingFor, "?") }, vm.CustomSettings.Select(s => s.Title));

                vm.DefaultSetting.FixedBillerId = 3;
                // This drops the setting without a biller, leaving only biller 3.
                vm.RemoveSettingCommand.Execute(vm.CustomSettings.Last());
                vm.SaveCommand.Execute(null);

                settings.Verify(s => s.SaveServerConfig(saved));
                // The default setting is handed over as the same object, not a copy.
                Assert.Same(vm.DefaultSetting, saved.AccountingConfig.DefaultAccountingSetting);
                Assert.Equal(new int?[] { 3 }, saved.AccountingConfig.BillerSpecificSettings.Select(s => s.BillerId));
                scope.Cache.Verify(c => c.UpdateCache());
            }
        }
    }
}
