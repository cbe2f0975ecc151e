using System.Configuration;
using System.Data.Entity;
using System.Data.SqlClient;
using Belvinix.Common.Config.Client;
using Belvinix.Common.Data;
using Belvinix.Common.Interfaces.Services;

namespace Belvinix.DataAccess
{
    /// <summary>
    /// Opens the contexts of the repositories on the practice's SQL Server database: the
    /// connection string BelvinixContext of the App.config, on the server of the client setting
    /// BelvinixConfig.ServerAddress. The address is read for every new context, so an address
    /// entered at login counts from the next context on.
    /// </summary>
    public class BelvinixContextFactory
    {
        private readonly IConfigService<BelvinixConfig> _configService;

        static BelvinixContextFactory()
        {
            // The database exists already; the client neither creates nor migrates it.
            Database.SetInitializer<BelvinixContext>(null);
        }

        public BelvinixContextFactory(IConfigService<BelvinixConfig> configService)
        {
            _configService = configService;
        }

        public string ConnectionString
        {
            get
            {
                var builder = new SqlConnectionStringBuilder(ConfigurationManager.ConnectionStrings["BelvinixContext"].ConnectionString);
                builder.DataSource = _configService.GetConfig().ServerAddress;
                return builder.ConnectionString;
            }
        }

        public virtual BelvinixContext Create()
        {
            var context = new BelvinixContext(ConnectionString);
            // Plain entities that hold what the query included, as the screens get them: no
            // lazy-loading proxies.
            context.Configuration.ProxyCreationEnabled = false;
            return context;
        }
    }
}
