/*
 * Configures Entity Framework migrations for the KYC context and seeds three customer levels:
 * silver, gold and platinum. Migrations are applied automatically when the model changes, and Seed
 * runs after each migration, so it checks for existing rows before inserting.
 */
using Dalrilin.CommBus.KYC.DomainModel;
using System;
using System.Data.Entity.Migrations;
using System.Linq;

namespace Dalrilin.CommBus.KYC.DAL
{
    public class KYCMigrateConfig : DbMigrationsConfiguration<KYCContext>
    {
        public KYCMigrateConfig()
            : base()
        {
            this.AutomaticMigrationsEnabled = true;
            // Without this setting, an automatic migration that would drop a column or table
            // throws instead of being applied.
            this.AutomaticMigrationDataLossAllowed = true;
        }

        protected override void Seed(KYCContext context)
        {

            RefCustLevel silver = new RefCustLevel
            {
                CustLevelCode = "SLV",
                CustLevelName = "SILVER",
                UsrCrt = "user1",
                DtmCrt = DateTime.Now,
                UsrUpd = "user1",
                DtmUpd = DateTime.Now
            };
            // Only the silver code is checked: if SLV already exists, nothing is added, so a
            // database that holds SLV but lacks GLD or PLT stays as it is.
            if (!context.RefCustLevel.Where(
                custLvl => custLvl.CustLevelCode == silver.CustLevelCode).Any())
            {
                RefCustLevel gold = new RefCustLevel
                {
                    CustLevelCode = "GLD",
                    CustLevelName = "GOLD",
                    UsrCrt = "user1",
                    DtmCrt = DateTime.Now,
                    UsrUpd = "user1",
                    DtmUpd = DateTime.Now
                };
                RefCustLevel platinum = new RefCustLevel
                {
                    CustLevelCode = "PLT",
                    CustLevelName = "PLATINUM",
                    UsrCrt = "user1",
                    DtmCrt = DateTime.Now,
                    UsrUpd = "user1",
                    DtmUpd = DateTime.Now
                };
                context.RefCustLevel.Add(silver);
                context.RefCustLevel.Add(gold);
                context.RefCustLevel.Add(platinum);            
            }
            base.Seed(context);

        }

    }

}
