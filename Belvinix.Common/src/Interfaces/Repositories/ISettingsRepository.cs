using System.Threading.Tasks;
using Belvinix.Common.Config;

namespace Belvinix.Common.Interfaces.Repositories
{
    /// <summary>
    /// Repository for the setting related functions.
    /// </summary>
    public interface ISettingsRepository : IRepository
    {
        /// <summary>
        /// Gets the server config from db.
        /// </summary>
        Task<BelvinixServerConfig> GetServerConfig();

        /// <summary>
        /// Saves the servertlc config to db.
        /// </summary>
        /// <param name="config">The config to be saved to db.</param>
        Task SaveServerConfig(BelvinixServerConfig config);
    }
}
