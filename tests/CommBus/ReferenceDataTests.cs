/*
 * Exercises the CommBus reference-data services for currencies, banks, countries, cities, ID types
 * and business types. Each service is built on its repository and an EFUnitOfWorkFactory that
 * share one CommBusContext. Tests that span two using blocks create rows in the first and read or
 * change them in the second, so the second context sees only what the first saved. Shared helpers
 * open each request's context, capture the single validation message of a refused create, fetch
 * the first page of ten for a keyword, and read a named property from an untyped paged row.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Dalrilin.BLL;
using Dalrilin.CommBus.BLL;
using Dalrilin.CommBus.DAL;
using Dalrilin.CommBus.DomainModel;
using Dalrilin.DAL.UnitOfWork;
using Dalrilin.Exception;
using Xunit;

namespace Dalrilin.Tests.CommBus
{
    /// <summary>
    /// The CommBus reference-data services on their repositories and CommBusContext, joined as
    /// UnityConfigurator joins them; each using block is one request with its own context.
    /// </summary>
    public class ReferenceDataTests
    {
        /// <summary>
        /// TestDatabase.Use runs before each new CommBusContext is built, so every request connects
        /// to the test database.
        /// </summary>
        private static CommBusContext Request()
        {
            TestDatabase.Use();
            return new CommBusContext();
        }

        /// <summary>
        /// Returns a message only if the action throws ModelValidationCustomException with exactly
        /// one validation error. No exception, another exception type or several errors each fail
        /// the test.
        /// </summary>
        private static string Refusal(Action create)
        {
            return Assert.Throws<ModelValidationCustomException>(create).ValidationErrors.Single().ErrorMessage;
        }

        /// <summary>
        /// Always asks for page 1 with ten rows, so each keyword must match few enough records to
        /// fit on that page.
        /// </summary>
        private static PagerModel Page(string keyword, Func<PagerDataRequest, PagerModel> list)
        {
            return list(new PagerDataRequest { PageIndex = 1, PageSize = 10, Keyword = keyword });
        }

        /// <summary>
        /// Paged rows are typed as object, so the property is read by reflection. A misspelt name
        /// makes GetProperty return null and the GetValue call throw.
        /// </summary>
        private static object Field(object row, string name)
        {
            return row.GetType().GetProperty(name).GetValue(row);
        }

        [Fact]
        public void Currencies_are_created_refused_on_a_taken_code_updated_listed_and_looked_up()
        {
            // The ids are declared outside the first using block so the second request can find
            // the same rows.
            long id, usId;
            using (var context = Request())
            {
                var service = new RefCurrService(new RefCurrRepository(context), new EFUnitOfWorkFactory(context));
                // The seeded US country's id links the new currency, which lets
                // GetRefCurrByCountryId find it later.
                usId = context.RefCountries.Single(c => c.CountryCode == "US").RefCountryId;
                var xts = new RefCurr { CurrCode = "XTS", CurrName = "Test currency", Ref_CountryId = usId };
                // After CreateRefCurr the object carries its new id, and IsActive reads "1" though
                // the test never set it.
                service.CreateRefCurr(xts);
                id = xts.RefCurrId;

                Assert.Equal("1", xts.IsActive);
                // A taken code is refused both for a currency just created and for the seeded IDR.
                // The message embeds the code.
                Assert.Equal("Currency code XTS already exists.", Refusal(() => service.CreateRefCurr(new RefCurr { CurrCode = "XTS" })));
                Assert.Equal("Currency code IDR already exists.", Refusal(() => service.CreateRefCurr(new RefCurr { CurrCode = "IDR" })));
            }
            using (var context = Request())
            {
                var service = new RefCurrService(new RefCurrRepository(context), new EFUnitOfWorkFactory(context));
                // The currency is reloaded and changed in a fresh context, so the update runs on
                // that request's own tracked entity.
                var xts = service.GetRefCurrById(id);
                xts.CurrName = "Test currency, renamed";
                service.UpdateRefCurr(xts);

                // The keyword XTS matches one record, and its CurrName shows the rename was saved.
                var page = Page("XTS", service.GetRefCurrList);
                Assert.Equal(1, page.TotalRecords);
                Assert.Equal("Test currency, renamed", Field(page.Data[0], "CurrName"));
                Assert.Equal(id, service.GetRefCurrByCode("XTS").RefCurrId);
                Assert.Equal(id, service.GetRefCurrByCountryId(usId).RefCurrId);
                // An unknown code gives null.
                Assert.Null(service.GetRefCurrByCode("XXX"));
                // The two seeded currencies plus XTS, sorted so the list's own order does not
                // matter.
                Assert.Equal(new[] { "IDR", "USD", "XTS" }, service.GetRefCurrAllList().Select(c => c.CurrCode).OrderBy(c => c));
            }
        }

        [Fact]
        public void Banks_are_created_active_updated_listed_looked_up_and_deleted()
        {
            long id;
            using (var context = Request())
            {
                var service = new RefBankService(new RefBankRepository(context), new EFUnitOfWorkFactory(context));
                var bank = new RefBank { BankCode = "TBANK", BankName = "Test Bank" };
                // The new bank reads IsActive "1" after creation, with no value set by the test.
                service.CreateRefBank(bank);
                id = bank.RefBankId;
                Assert.Equal("1", bank.IsActive);
            }
            using (var context = Request())
            {
                var service = new RefBankService(new RefBankRepository(context), new EFUnitOfWorkFactory(context));
                var bank = service.GetRefBankByCode("TBANK");
                bank.BankName = "Test Bank, renamed";
                service.UpdateRefBank(bank);

                var page = Page("TBANK", service.GetRefBankList);
                Assert.Equal(1, page.TotalRecords);
                Assert.Equal("Test Bank, renamed", Field(page.Data[0], "BankName"));
                // The seeded BCA plus the new bank, sorted before comparing.
                Assert.Equal(new[] { "BCA", "TBANK" }, service.GetRefBankAllList().Select(b => b.BankCode).OrderBy(c => c));

                // The bank is fetched by id and deleted, after which GetRefBankByCode no longer
                // finds TBANK.
                service.DeleteRefBank(service.GetRefBankById(id));
                Assert.Null(service.GetRefBankByCode("TBANK"));
            }
        }

        [Fact]
        public void Cities_are_kept_within_their_country_and_deleted_by_marking_them_inactive()
        {
            using (var context = Request())
            {
                var countries = new RefCountryService(new RefCountryRepository(context), new EFUnitOfWorkFactory(context));
                var service = new RefCityService(new RefCityRepository(context), new EFUnitOfWorkFactory(context));
                var country = new RefCountry { CountryCode = "TC", CountryName = "Test country" };
                // A fresh country keeps this test's cities apart from seeded ones, so the
                // per-country and range counts below are exact.
                countries.CreateRefCountry(country);
                var north = new RefCity { CityCode = "TC-N", CityName = "North", RefCountryId = country.RefCountryId };
                var south = new RefCity { CityCode = "TC-S", CityName = "South", RefCountryId = country.RefCountryId };
                service.CreateRefCity(north);
                service.CreateRefCity(south);
                // The duplicate-code check catches a code created moments earlier in the same
                // request.
                Assert.Equal("City code TC-N already exists.",
                    Refusal(() => service.CreateRefCity(new RefCity { CityCode = "TC-N", RefCountryId = country.RefCountryId })));

                south.CityName = "South, renamed";
                service.UpdateRefCity(south);
                // DeleteRefCity keeps the row. The city leaves the per-country list, but the range
                // list and the paged search still count it, and IsActive becomes 0.
                service.DeleteRefCity(north);

                Assert.Equal(new[] { "South, renamed" }, service.GetRefCityListByCountryId(country.RefCountryId).Select(c => c.CityName));
                Assert.Equal(2, service.GetRefCityAllListWithRange(new List<long> { country.RefCountryId }).Count);
                // A city's IsActive is numeric, 0 here, unlike the "1" strings on currencies and
                // banks.
                Assert.Equal(0, service.GetRefCityByCode("TC-N").IsActive);
                Assert.Equal(2, Page("TC-", service.GetRefCityList).TotalRecords);
                // The inactive city still holds its code, so the same code is refused again after
                // deletion.
                Assert.Equal("City code TC-N already exists.",
                    Refusal(() => service.CreateRefCity(new RefCity { CityCode = "TC-N", RefCountryId = country.RefCountryId })));
            }
        }

        [Fact]
        public void Countries_are_created_refused_on_a_taken_code_updated_listed_and_deleted_by_marking_them_inactive()
        {
            long id;
            using (var context = Request())
            {
                var service = new RefCountryService(new RefCountryRepository(context), new EFUnitOfWorkFactory(context));
                var country = new RefCountry { CountryCode = "TD", CountryName = "Test land" };
                service.CreateRefCountry(country);
                id = country.RefCountryId;
                // The seeded AUS is refused too, so the check covers existing rows, not only those
                // made in this request.
                Assert.Equal("Country code TD already exists.", Refusal(() => service.CreateRefCountry(new RefCountry { CountryCode = "TD" })));
                Assert.Equal("Country code AUS already exists.", Refusal(() => service.CreateRefCountry(new RefCountry { CountryCode = "AUS" })));
            }
            using (var context = Request())
            {
                var service = new RefCountryService(new RefCountryRepository(context), new EFUnitOfWorkFactory(context));
                var country = service.GetRefCountryByCode("TD");
                country.CountryName = "Test land, renamed";
                service.UpdateRefCountry(country);

                // The keyword here is the country name, not the code. It matches one record, the
                // renamed TD.
                var page = Page("Test land", service.GetRefCountryList);
                Assert.Equal(1, page.TotalRecords);
                Assert.Equal("TD", Field(page.Data[0], "CountryCode"));
                Assert.Contains(service.GetRefCountryAllListActive(), c => c.RefCountryId == id);
                Assert.Equal("Test land, renamed", service.GetRefCountryAllListWithRange(new List<long> { id }).Single().CountryName);

                // Deletion only marks the country inactive: the active list drops it, but the full
                // list still holds it.
                service.DeleteRefCountry(service.GetRefCountryById(id));
                Assert.DoesNotContain(service.GetRefCountryAllListActive(), c => c.RefCountryId == id);
                Assert.Contains(service.GetRefCountryAllList(), c => c.RefCountryId == id);
            }
        }

        [Fact]
        public void Id_types_are_created_refused_on_a_taken_code_updated_listed_and_deleted()
        {
            using (var context = Request())
            {
                var service = new RefIdTypeService(new RefIdTypeRepository(context), new EFUnitOfWorkFactory(context));
                var ktp = new RefIdType { IdTypeCode = "TKTP", Desc = "Test identity card" };
                service.CreateRefIdType(ktp);
                // A second ID type with code TKTP is refused, and the message embeds the code.
                Assert.Equal("ID type code TKTP already exists.", Refusal(() => service.CreateRefIdType(new RefIdType { IdTypeCode = "TKTP" })));

                ktp.Desc = "Test identity card, renamed";
                service.UpdateRefIdType(ktp);
                var page = Page("TKTP", service.GetRefIdTypeList);
                // Data is cast to object, and Single requires the keyword to match exactly one ID
                // type.
                Assert.Equal("Test identity card, renamed", Field(page.Data.Cast<object>().Single(), "Desc"));
                Assert.Equal(ktp.RefIdTypeId, service.GetRefIdTypeByCode("TKTP").RefIdTypeId);
                Assert.Contains(service.GetRefIdTypeAllList(), t => t.IdTypeCode == "TKTP");

                // After deletion GetRefIdTypeByCode gives null, and TKTP can be created again. A
                // deleted city's code, by contrast, stays taken.
                service.DeleteRefIdType(service.GetRefIdTypeById(ktp.RefIdTypeId));
                Assert.Null(service.GetRefIdTypeByCode("TKTP"));
                service.CreateRefIdType(new RefIdType { IdTypeCode = "TKTP", Desc = "Again" });
            }
        }

        [Fact]
        public void Business_types_are_created_updated_listed_and_deleted()
        {
            using (var context = Request())
            {
                var service = new RefBusinessTypeService(new RefBusinessTypeRepository(context), new EFUnitOfWorkFactory(context));
                var trade = new RefBusinessType { Desc = "Test trading" };
                // The same tracked object is created, renamed and updated within one request.
                service.CreateRefBusinessType(trade);
                trade.Desc = "Test trading, renamed";
                service.UpdateRefBusinessType(trade);

                var page = Page("Test trading", service.GetRefBusinessTypeList);
                Assert.Equal("Test trading, renamed", Field(page.Data.Cast<object>().Single(), "Desc"));
                // GetRefBusinessTypeById returns the renamed description.
                Assert.Equal(trade.Desc, service.GetRefBusinessTypeById(trade.RefBusinessTypeId).Desc);

                // Unlike countries and cities, a deleted business type disappears from the
                // all-list.
                service.DeleteRefBusinessType(trade);
                Assert.DoesNotContain(service.GetRefBusinessTypeAllList(), t => t.RefBusinessTypeId == trade.RefBusinessTypeId);
            }
        }
    }
}
