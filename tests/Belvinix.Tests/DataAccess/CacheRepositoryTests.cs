/*
 * Tests for the cache repository. The first test builds the cache over mocked user, accounting and
 * settings repositories for two users in turn, then updates it. It checks what each step loads and
 * how often the repositories are asked. The second test writes workstation values to a local XML
 * file and reads them back through a second instance. Each test instance gets its own temporary
 * folder, and Dispose deletes it.
 */
using System;
using System.IO;
using System.Threading.Tasks;
using Belvinix.Common.Config;
using Belvinix.Common.Config.Accounting;
using Belvinix.Common.Interfaces.Entities;
using Belvinix.Common.Interfaces.Repositories;
using Belvinix.DataAccess;
using Moq;
using TestData.Builders;
using Xunit;

namespace Belvinix.Tests.DataAccess
{
    public sealed class CacheRepositoryTests : IDisposable
    {
        /// <summary>
        /// A new Guid per instance keeps the local file of one test away from another's. xUnit
        /// makes a fresh instance for every test, so each test starts with no cache file.
        /// </summary>
        private readonly string _folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());

        private string LocalFile => Path.Combine(_folder, "LocalCache.xml");

        public void Dispose()
        {
            if (Directory.Exists(_folder))
                Directory.Delete(_folder, true);
        }

        [Fact]
        public async Task TheCacheHoldsTheUsersListsAndSettingOfTheSignedInUserAndUpdatesForTheSameUser()
        {
            var users = new Mock<IUserRepository>();
            var accounting = new Mock<IAccountingRepository>();
            var settings = new Mock<ISettingsRepository>();
            var config = new BelvinixServerConfig { AccountingConfig = new AccountingConfig() };
            // Only biller 2 has a specific accounting setting. User 3, built later, therefore has
            // to fall back to the default setting.
            config.AccountingConfig.BillerSpecificSettings.Add(new AccountingSetting { BillerId = 2, DefaultTiChapter = 5 });
            settings.Setup(s => s.GetServerConfig()).ReturnsAsync(config);
            var all = new IUser[] { new DoctorBuilder().Get() };
            users.Setup(u => u.GetAllUsers()).ReturnsAsync(all);
            var blocks = new IInvoiceBlock[] { new InvoiceBlockBuilder().Get() };
            accounting.Setup(a => a.GetInvoiceBlocksForUser(2)).ReturnsAsync(blocks);
            var drugs = new IService[] { new ServiceBuilder().Get() };
            accounting.Setup(a => a.GetDrugs()).ReturnsAsync(drugs);
            var cache = new CacheRepository(users.Object, accounting.Object, settings.Object, LocalFile);

            // The cache is built for user 2, so the invoice blocks asked for and the
            // biller-specific setting with chapter 5 are those of id 2.
            await cache.BuildCache(2);

            Assert.Equal((config, 5, all, blocks, drugs),
                (cache.ServerConfig, cache.AccountingSetting.DefaultTiChapter, cache.AllUsers, cache.UserInvoiceBlocks, cache.Drugs));
            // Rebuilding for user 3, who has no biller-specific entry, must give the
            // configuration's default accounting setting object itself.
            await cache.BuildCache(3);
            Assert.Same(config.AccountingConfig.DefaultAccountingSetting, cache.AccountingSetting);
            await cache.UpdateCache();
            // Pinned suggestions for user 3 are read twice, by BuildCache(3) and by UpdateCache.
            // So the update reuses the last built user and not user 2.
            accounting.Verify(a => a.GetPinnedSuggestionsForUser(3), Times.Exactly(2));
            // Recycle runs three times in all, across the two builds and the one update.
            users.Verify(u => u.Recycle(), Times.Exactly(3));
        }

        [Fact]
        public void TheWorkstationsValuesAreKeptForTheNextStart()
        {
            // No repositories are passed, since only the locally stored workstation values are
            // used here.
            var cache = new CacheRepository(null, null, null, LocalFile);
            Assert.Empty(cache.AgendaStaffMemberSelection);
            cache.LastUsedCulture = "fr-CH";
            cache.PsmMachine = "Empfang";
            cache.AgendaStaffMemberSelection = new[] { 2, 5 };
            cache.LastFileComments.Add("Befund");
            // Dispose writes the values. The next instance on the same file must read them back
            // unchanged.
            cache.Dispose();

            var next = new CacheRepository(null, null, null, LocalFile);

            Assert.Equal(("fr-CH", "Empfang"), (next.LastUsedCulture, next.PsmMachine));
            Assert.Equal(new[] { 2, 5 }, next.AgendaStaffMemberSelection);
            Assert.Equal(new[] { "Befund" }, next.LastFileComments);
        }
    }
}
