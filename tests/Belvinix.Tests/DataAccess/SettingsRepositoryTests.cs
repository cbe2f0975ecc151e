/*
 * Checks that the server configuration is one stored row: reading it from an empty store gives a
 * default to edit, and each save from a fresh SettingsRepository updates that row.
 */
using System.Threading.Tasks;
using Belvinix.DataAccess;
using Xunit;

namespace Belvinix.Tests.DataAccess
{
    public class SettingsRepositoryTests
    {
        [Fact]
        public async Task TheServerConfigIsStoredInTheDatabaseAndReadBack()
        {
            var database = new InMemoryContextFactory();
            var config = await new SettingsRepository(database).GetServerConfig();
            config.AgendaConfig.Interval = 15;
            await new SettingsRepository(database).SaveServerConfig(config);
            config.AccountingConfig.DefaultAccountingSetting.DefaultTiChapter = 3;
            await new SettingsRepository(database).SaveServerConfig(config);

            var read = await new SettingsRepository(database).GetServerConfig();

            // Two saves still leave a single row.
            Assert.Single(database.Rows);
            // read is a new object, so both values come from storage.
            Assert.NotSame(config, read);
            Assert.Equal((15, 3), (read.AgendaConfig.Interval, read.AccountingConfig.DefaultAccountingSetting.DefaultTiChapter));
        }
    }
}
