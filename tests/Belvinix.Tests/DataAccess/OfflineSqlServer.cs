using System.Data.Common;
using System.Data.Entity;
using System.Data.Entity.Infrastructure;
using System.Runtime.CompilerServices;

namespace Belvinix.Tests.DataAccess
{
    /// <summary>
    /// A real BelvinixContext builds its model without a server: before anything uses EF in the
    /// test process, EF is told that every SQL Server is a 2008 one, instead of asking the server.
    /// </summary>
    internal static class OfflineSqlServer
    {
        [ModuleInitializer]
        internal static void Register()
        {
            DbConfiguration.Loaded += (sender, e) => e.ReplaceService<IManifestTokenResolver>((resolver, key) => new Sql2008());
        }

        private class Sql2008 : IManifestTokenResolver
        {
            public string ResolveManifestToken(DbConnection connection) => "2008";
        }
    }
}

namespace System.Runtime.CompilerServices
{
    /// <summary>
    /// The C# compiler's mark of a module initializer, which .NET Framework does not define.
    /// </summary>
    [AttributeUsage(AttributeTargets.Method)]
    internal sealed class ModuleInitializerAttribute : Attribute
    {
    }
}
