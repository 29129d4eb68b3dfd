// Stand-in for SQL Server: tells EF which provider factory a connection belongs to.
using System.Data.Common;
using System.Data.Entity.Infrastructure;
using System.Data.SQLite;

namespace Dalrilin.Stubs.SQLite
{
    /// <summary>
    /// The netstandard build of SQLiteConnection does not name its factory, so EF asks here.
    /// Other connections (EntityConnection among them) keep the framework's answer.
    /// </summary>
    public class SQLiteFactoryResolver : IDbProviderFactoryResolver
    {
        public DbProviderFactory ResolveProviderFactory(DbConnection connection)
        {
            if (connection is SQLiteConnection)
            {
                return SQLiteFactory.Instance;
            }
            return DbProviderFactories.GetFactory(connection);
        }
    }
}
