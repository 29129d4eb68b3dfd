/*
 * Migration settings for CommBusContext: schema changes are applied automatically, even when they
 * drop data, and Seed then adds starter reference rows. Seed runs after migrating to the latest
 * version. It adds two currencies, one bank and two countries, but only while no IDR currency row
 * exists yet, so repeated runs add nothing.
 */
using System;
using System.Data.Entity;
using System.Data.Entity.Migrations;
using System.Linq;
using Dalrilin.CommBus.DomainModel;

namespace Dalrilin.CommBus.DAL
{
    public class CommBusMigrateConfig : DbMigrationsConfiguration<CommBusContext>
    {
        public CommBusMigrateConfig()
        {
            this.AutomaticMigrationsEnabled = true;
            // Lets automatic migrations drop columns or tables; without it Entity Framework throws
            // instead of applying such a change.
            this.AutomaticMigrationDataLossAllowed = true;
        }

         protected override void Seed(CommBusContext context) 
        {



            var idr = new RefCurr() {CurrCode = "IDR", CurrName = "Rupiah", IsActive = "1"
                ,UsrCrt = "user1"
                ,DtmCrt = DateTime.Now
                ,UsrUpd = "user1"
                ,DtmUpd = DateTime.Now
            };

            // The IDR row is the marker for the whole seed set. If it exists, none of the five
            // rows is added, even when the others have since been deleted.
            if(!context.RefCurrs.Any(curr => curr.CurrCode == idr.CurrCode))
            {

                var usd = new RefCurr() {CurrCode = "USD", CurrName = "US Dollar", IsActive = "1"
                    ,UsrCrt = "user1"
                    ,DtmCrt = DateTime.Now
                    ,UsrUpd = "user1"
                    ,DtmUpd = DateTime.Now
                };

                var bca = new RefBank(){BankCode = "BCA", BankName = "Bank Central Asia", IsActive = "1"
                    ,UsrCrt = "user1"
                    ,DtmCrt = DateTime.Now
                    ,UsrUpd = "user1"
                    ,DtmUpd = DateTime.Now
                };

                var countryUS = new RefCountry()
                {
                    CountryCode = "US", CountryName = "United State"
                    ,UsrCrt = "user1"
                    ,DtmCrt = DateTime.Now
                    ,UsrUpd = "user1"
                    ,DtmUpd = DateTime.Now
                };

                var countryAUS = new RefCountry()
                {
                    CountryCode = "AUS", CountryName = "Australia"
                    ,UsrCrt = "user1"
                    ,DtmCrt = DateTime.Now
                    ,UsrUpd = "user1"
                    ,DtmUpd = DateTime.Now
                };

                // Rows are only attached to the context here; the migrator saves the context after
                // Seed returns.
                context.RefCurrs.Add(idr);
                context.RefCurrs.Add(usd);
                context.RefBanks.Add(bca);
                context.RefCountries.Add(countryUS);
                context.RefCountries.Add(countryAUS);


            }
            base.Seed(context);
        }
    }
}
