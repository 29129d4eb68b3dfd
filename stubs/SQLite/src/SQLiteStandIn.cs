// Stand-in for SQL Server: EF6 runs every context of the product on SQLite files instead.
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Data.Entity;
using System.Data.Entity.Core.Common;
using System.Data.Entity.Infrastructure;
using System.Data.Entity.Infrastructure.DependencyResolution;
using System.Data.Entity.Migrations.Sql;
using System.Data.SQLite;
using System.Data.SQLite.EF6;

namespace Dalrilin.Stubs.SQLite
{
    /// <summary>
    /// Puts the SQLite provider under EF6 in place of SQL Server. The host calls Register() once,
    /// before the first context is used, and names a connection string per context with
    /// providerName "System.Data.SQLite". The DbConfiguration itself stays the product's
    /// (SQLDbConfiguration, named in the config file's entityFramework section); this only adds
    /// to it when EF loads it.
    /// </summary>
    public static class SQLiteStandIn
    {
        public const string InvariantName = "System.Data.SQLite";

        private static readonly object Sync = new object();
        private static bool registered;

        public static void Register()
        {
            lock (Sync)
            {
                if (registered)
                {
                    return;
                }
                registered = true;
                DbConfiguration.Loaded += OnLoaded;
            }
        }

        private static void OnLoaded(object sender, DbConfigurationLoadedEventArgs e)
        {
            e.AddDependencyResolver(new Resolver(), true);
        }

        /// <summary>
        /// Answers EF's questions about the SQLite provider; anything else goes to the rest of
        /// the configuration.
        /// </summary>
        private sealed class Resolver : IDbDependencyResolver
        {
            private readonly DbProviderServices providerServices =
                (DbProviderServices)SQLiteProviderFactory.Instance.GetService(typeof(DbProviderServices));
            private readonly IDbProviderFactoryResolver factoryResolver = new SQLiteFactoryResolver();
            private readonly IProviderInvariantName invariantName = new ProviderInvariantName();

            public object GetService(Type type, object key)
            {
                if (type == typeof(IDbProviderFactoryResolver))
                {
                    return factoryResolver;
                }
                if (type == typeof(DbProviderFactory) && InvariantName.Equals(key))
                {
                    return SQLiteFactory.Instance;
                }
                if (type == typeof(IProviderInvariantName) && key is SQLiteFactory)
                {
                    return invariantName;
                }
                if (type == typeof(DbProviderServices) && InvariantName.Equals(key))
                {
                    return providerServices;
                }
                if (type == typeof(Func<MigrationSqlGenerator>) && InvariantName.Equals(key))
                {
                    return (Func<MigrationSqlGenerator>)(() => new SQLiteMigrationSqlGenerator(providerServices));
                }
                return null;
            }

            public IEnumerable<object> GetServices(Type type, object key)
            {
                var service = GetService(type, key);
                return service == null ? new object[0] : new[] { service };
            }
        }

        private sealed class ProviderInvariantName : IProviderInvariantName
        {
            public string Name
            {
                get { return InvariantName; }
            }
        }
    }
}
