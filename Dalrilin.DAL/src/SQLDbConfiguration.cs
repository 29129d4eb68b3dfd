/*
 * Registers an execution strategy for the SQL Server provider that retries failed operations up to
 * 3 times, waiting at most 5 seconds between attempts.
 */
using System;
using System.Data.Entity;
using System.Data.Entity.SqlServer;

namespace Dalrilin.DAL
{
    public class SQLDbConfiguration : DbConfiguration
    {
        public SQLDbConfiguration()
        {
            SetExecutionStrategy("System.Data.SqlClient", () => new SqlAzureExecutionStrategy(3, TimeSpan.FromSeconds(5)));
        }
    }
}
