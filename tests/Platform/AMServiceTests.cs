/*
 * Exercises the Application Management services directly on an AMContext over the seeded test
 * database, without the container. Each test calls TestDatabase.Use first so the one-time database
 * setup runs before its context opens. The tests check page access by role and activity, the
 * lookup of a general setting by code, and the keyword filter, sort and paging of the form list.
 */
using System.Linq;
using Dalrilin.BLL;
using Dalrilin.BLL.Application_Management;
using Dalrilin.BLL.General;
using Dalrilin.BLL.Interface.Application_Management;
using Dalrilin.BLL.Interface.General;
using Dalrilin.Common;
using Dalrilin.DAL.DBContext;
using Dalrilin.DAL.Repositories.Application_Management;
using Dalrilin.DAL.Repositories.General;
using Dalrilin.DAL.UnitOfWork;
using Xunit;

namespace Dalrilin.Tests.Platform
{
    /// <summary>
    /// AM services on their repositories over one AMContext (as one request shares it), on the
    /// database AMMigrateConfig builds and seeds.
    /// </summary>
    public class AMServiceTests
    {
        [Fact]
        public void Page_access_follows_the_seeded_form_and_feature_grants_of_the_role()
        {
            TestDatabase.Use();
            using (var context = new AMContext())
            {
                IMenuService menu = new MenuService(new MenuRepository(context), new AuthFormFeatureRepository(context));
                // Role ids are read from the seeded roles by their codes, not written as numbers,
                // so the test does not depend on the ids the seed assigns.
                long sysAdmin = context.RefRoles.Single(r => r.RoleCode == "SYSADMIN").RefRoleId;
                long programmer = context.RefRoles.Single(r => r.RoleCode == "PRG").RefRoleId;

                // The two-argument overload checks the controller alone: the seed grants Bank to
                // SYSADMIN but not to PRG, and an unknown controller is refused even for SYSADMIN.
                Assert.True(menu.isAccessAllowed("Bank", sysAdmin));
                Assert.False(menu.isAccessAllowed("Bank", programmer));
                Assert.False(menu.isAccessAllowed("NoSuchController", sysAdmin));

                // The seed grants CREATE, READ and UPDATE on Bank, and DELETE on no form.
                Assert.True(menu.isAccessAllowed("Bank", ActivityType.CREATE.ToString(), sysAdmin));
                Assert.False(menu.isAccessAllowed("Bank", ActivityType.DELETE.ToString(), sysAdmin));
                Assert.False(menu.isAccessAllowed("Bank", ActivityType.CREATE.ToString(), programmer));
            }
        }

        [Fact]
        public void General_setting_is_found_by_code_and_an_unknown_code_gives_null()
        {
            TestDatabase.Use();
            using (var context = new AMContext())
            {
                IGeneralSettingService settings = new GeneralSettingService(
                    new GeneralSettingRepository(context), new EFUnitOfWorkFactory(context));

                Assert.Equal("0%", settings.GetGeneralSettingByCode("EX_CURR_LIM_1").GsValue);
                Assert.Null(settings.GetGeneralSettingByCode("NO_SUCH_CODE"));
            }
        }

        [Fact]
        public void GetPageList_filters_by_keyword_sorts_pages_and_counts()
        {
            TestDatabase.Use();
            using (var context = new AMContext())
            {
                // The same repository feeds the service and the full form list passed as
                // GetPageList's second argument, to which the request's keyword, sort and page are
                // applied.
                var repository = new RefFormRepository(context);
                var service = new RefFormService(repository, new EFUnitOfWorkFactory(context));

                // Five seeded forms mention "Customer"; sorted by name descending, page 2 of size 2
                // holds the third and fourth.
                PagerModel page = service.GetPageList(new PagerDataRequest
                {
                    PageIndex = 2,
                    PageSize = 2,
                    SortColumn = "FormName",
                    SortOrder = "desc",
                    Keyword = "Customer"
                }, repository.GetRefFormList());

                Assert.Equal(5, page.TotalRecords);
                // Five matches at two a page give 3 pages (2, 2 and 1), and the requested page
                // index comes back unchanged.
                Assert.Equal(3, page.TotalPages);
                Assert.Equal(2, page.PageIndex);
                // Data is read as plain objects, so each row's FormName is fetched by reflection
                // rather than through a known row type.
                var names = page.Data.Cast<object>()
                    .Select(row => (string)row.GetType().GetProperty("FormName").GetValue(row)).ToArray();
                Assert.Equal(new[] { "Customer Setting", "Customer Level Rate" }, names);
            }
        }
    }
}
