/*
 * Configures Entity Framework migrations for ValasContext, where schema changes need explicit
 * migrations and no seed data is inserted.
 */
using System.Data.Entity.Migrations;
using Dalrilin.Valas.DAL.DBContext;

namespace Dalrilin.Valas.DAL.Migrations
{
    internal sealed class Configuration : DbMigrationsConfiguration<ValasContext>
    {
        public Configuration()
        {
            AutomaticMigrationsEnabled = false;
        }

        protected override void Seed(ValasContext context)
        {
        }
    }
}
