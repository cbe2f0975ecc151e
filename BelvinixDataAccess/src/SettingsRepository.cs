/*
 * Keeps one server configuration as XML text in a single Setting row, found by the configuration
 * type's name. Reading deserializes that row with one shared serializer, or builds a configuration
 * with new empty sections when no row exists. Saving serializes first, then updates or adds the
 * row, then saves.
 */
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Xml.Serialization;
using Belvinix.Common.Config;
using Belvinix.Common.Config.Accounting;
using Belvinix.Common.Config.Agenda;
using Belvinix.Common.Data.Entities;
using Belvinix.Common.Interfaces.Repositories;

namespace Belvinix.DataAccess
{
    /// <summary>
    /// The server configuration, stored as XML in the Settings table under the name
    /// BelvinixServerConfig.
    /// </summary>
    public class SettingsRepository : Repository, ISettingsRepository
    {
        /// <summary>
        /// Built once and shared, because building an XmlSerializer for a type is costly; the same
        /// instance writes in SaveServerConfig and reads in GetServerConfig.
        /// </summary>
        private static readonly XmlSerializer Serializer = new XmlSerializer(typeof(BelvinixServerConfig));

        public SettingsRepository(BelvinixContextFactory contextFactory)
            : base(contextFactory)
        {
        }

        /// <summary>
        /// Read fresh each time. Before any is saved, a configuration with empty sections.
        /// </summary>
        public async Task<BelvinixServerConfig> GetServerConfig()
        {
            // AsNoTracking: the row is only read, so the context keeps no copy and each call sees
            // what the table holds.
            var stored = await LoadOne(c => c.Set<Setting>().AsNoTracking().FirstOrDefault(s => s.Name == nameof(BelvinixServerConfig)));
            if (stored == null)
                return new BelvinixServerConfig
                {
                    AccountingConfig = new AccountingConfig(),
                    AgendaConfig = new AgendaConfig(),
                    DocumentConfig = new DocumentConfig()
                };
            using (var reader = new StringReader(stored.Value))
                return (BelvinixServerConfig)Serializer.Deserialize(reader);
        }

        public async Task SaveServerConfig(BelvinixServerConfig config)
        {
            var writer = new StringWriter();
            Serializer.Serialize(writer, config);
            // Loaded with tracking, unlike the read, so that setting Value below is written by
            // Save.
            var stored = await LoadOne(c => c.Set<Setting>().FirstOrDefault(s => s.Name == nameof(BelvinixServerConfig)));
            if (stored == null)
                stored = Context.Set<Setting>().Add(new Setting { Name = nameof(BelvinixServerConfig) });
            stored.Value = writer.ToString();
            await Save();
        }
    }
}
