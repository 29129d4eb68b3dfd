/*
 * Configures Entity Framework migrations for ValasContext so schema changes are applied
 * automatically, even when they drop columns or tables, and adds no seed data beyond the base Seed
 * call.
 */
using Dalrilin.DAL;
using System.Data.Entity;
using System.Data.Entity.Migrations;

namespace Dalrilin.Valas.DAL.DBContext
{
    public class ValasMigrateConfig : DbMigrationsConfiguration<ValasContext>
    {
        public ValasMigrateConfig()
        {
            AutomaticMigrationsEnabled = true;
            AutomaticMigrationDataLossAllowed = true;            
        }

        protected override void Seed(ValasContext context)
        {
            base.Seed(context);
        }

    }
}
