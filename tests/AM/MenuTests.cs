/*
 * Checks the application-management menu data against the seeded database. One test reads users,
 * roles, forms, folders, features and role-to-form grants through their repositories and checks
 * their counts and links. The other adds forms inside a transaction to drive each branch of the
 * menu query. Both tests lean on the same seed counts (28 forms, 15 folders, 82 form-feature
 * grants), so a change to the seed shifts several asserts at once. The second test also needs
 * SYSADMIN to hold id 1, and AddForm saves once per form so new ids follow call order.
 */
using System.Collections.Generic;
using System.Linq;
using Dalrilin.DAL.DBContext;
using Dalrilin.DAL.Repositories.Application_Management;
using Dalrilin.DomainModel.Application_Management;
using Xunit;

namespace Dalrilin.Tests.AM
{
    /// <summary>
    /// Tests in one xUnit collection do not run in parallel, so this class does not run alongside
    /// other classes that read or change the same AM data.
    /// </summary>
    [Collection(AmData.Collection)]
    public class MenuTests
    {
        [Fact]
        public void Menus_forms_folders_and_authorisations_come_from_the_seed()
        {
            // This test only reads, so it leaves the seeded rows as it found them for the other
            // tests.
            using (var context = AmData.Context())
            {
                var account = new AccountRepository(context);
                var user = account.GetUserByUserName("user1");
                // An unknown user name gives null rather than throwing, so callers of
                // GetUserByUserName must check for null.
                Assert.Null(account.GetUserByUserName("nobody"));
                var userRoles = account.GetUserRole(user.RefUserId);
                // The role codes are sorted before comparing, so the order the repository returns
                // them in does not matter.
                Assert.Equal(new[] { "PRG", "SYSADMIN" }, userRoles.Select(r => r.RoleCode).OrderBy(c => c));
                // Role ids are found by code, not assumed. The later asserts show that SYSADMIN
                // holds every seeded form grant and PRG holds none.
                var admin = userRoles.Single(r => r.RoleCode == "SYSADMIN").RefRoleId;
                var prg = userRoles.Single(r => r.RoleCode == "PRG").RefRoleId;

                var forms = new RefFormRepository(context).GetRefFormAllList();
                // 28 is the seeded form count. It must agree with the 28 AuthForm rows and the 28
                // menu entries for the admin role below.
                Assert.Equal(28, forms.Count);
                Assert.Equal("~/ACCMT/CIF", forms.Single(f => f.FormCode == "0030").FormUrl);
                // GetRefFormList returns rows read by column name through AmData.Rows, so this
                // checks the ControllerName and FormName columns rather than entity properties.
                Assert.Equal("Registered CIF", AmData.Rows(new RefFormRepository(context).GetRefFormList())
                    .Single(r => (string)r["ControllerName"] == "CIF")["FormName"]);
                var folders = new RefFolderRepository(context).GetRefFolderAllList();
                Assert.Equal(15, folders.Count);
                // Root folders are those with a null ParentId. Ordering them by OrderNo gives the
                // four top-level folders in this sequence.
                Assert.Equal(new[] { "PORTAL", "KYC", "Currency", "ACCMT" },
                    folders.Where(f => f.ParentId == null).OrderBy(f => f.OrderNo).Select(f => f.FolderName));
                // Form 0030 sits two levels deep: its folder's parent is the ACCMT root. The
                // RefFolder.ParentFolder navigation must therefore resolve.
                Assert.Equal("ACCMT", forms.Single(f => f.FormCode == "0030").RefFolder.ParentFolder.FolderName);
                // The row list marks the same four roots with a null ParentId column.
                Assert.Equal(4, AmData.Rows(new RefFolderRepository(context).GetRefFolderList()).Count(r => r["ParentId"] == null));
                // The features are not sorted here, so this assert also fixes the order the
                // repository returns them in.
                Assert.Equal(new[] { "CREATE", "READ", "UPDATE", "DELETE" },
                    new RefFormFeatureRepository(context).GetRefFormFeatureAllList().Select(f => f.FeatureName));
                Assert.Equal(4, AmData.Rows(new RefFormFeatureRepository(context).GetRefFormFeatureList()).Count);

                var authForms = new AuthFormRepository(context).GetAuthFormAllList();
                Assert.Equal(28, authForms.Count);
                // Every grant belongs to the admin role, which is why PRG gets no forms from the
                // menu calls below.
                Assert.All(authForms, a => Assert.Equal(admin, a.RefRoleId));
                Assert.Equal(28, AmData.Rows(new AuthFormRepository(context).GetAuthFormList()).Count);
                var features = new AuthFormFeatureRepository(context).GetAuthFormFeatureAllList();
                // 82 grants over 28 forms is fewer than three features per form (84), so not every
                // form gets every non-delete feature. Form 0030, for example, has only READ.
                Assert.Equal(82, features.Count);
                Assert.Equal(new[] { "READ" }, features.Where(f => f.AuthForm.RefForm.FormCode == "0030").Select(f => f.RefFormFeature.FeatureName));
                // No grant uses DELETE, so that feature appears only as a reference row.
                Assert.DoesNotContain(features, f => f.RefFormFeature.FeatureName == "DELETE");
                Assert.Equal(82, AmData.Rows(new AuthFormFeatureRepository(context).GetAuthFormFeatureList()).Count);

                var menu = new MenuRepository(context);
                // CheckAuthForm takes a role id and a form name string. It gives false both for an
                // unknown name and for a role with no grant.
                Assert.True(menu.CheckAuthForm(admin, "Company"));
                Assert.False(menu.CheckAuthForm(admin, "Nothing"));
                Assert.False(menu.CheckAuthForm(prg, "Company"));
                // With false as the first argument the admin role, called as user1, gets all 28 of
                // its granted forms.
                Assert.Equal(28, menu.GetAuthFormByRoleId(false, admin, "user1").Count());
                Assert.Empty(menu.GetAuthFormByRoleId(false, prg, "user1"));
                // GetAllFolder counts all 15 folders, roots and children alike.
                Assert.Equal(15, menu.GetAllFolder().Count());
                // GetFolderById resolves the Organization folder's parent id to the PORTAL root.
                Assert.Equal("PORTAL", menu.GetFolderById(folders.Single(f => f.FolderName == "Organization").ParentId.Value).FolderName);
            }
        }

        /// <summary>
        /// The menu branches: the open menu of a normal role shows its open forms; role 1 as
        /// SUPERADMIN sees every visible granted form once; the closed menu has no IsOpen filter;
        /// hidden forms never show. (Role 1 under another name groups inside the query, an APPLY
        /// join the SQLite stand-in can't translate, so that branch is not run here.)
        /// </summary>
        [Fact]
        public void Menu_branches_for_super_admin_admin_and_normal_role()
        {
            using (var context = AmData.Context())
            {
                // The roles are loaded as entities because AddForm attaches them to the new
                // AuthForm rows.
                var admin = context.RefRoles.Single(r => r.RoleCode == "SYSADMIN");
                var prg = context.RefRoles.Single(r => r.RoleCode == "PRG");
                // The super-admin branch keys on role id 1, so the test first confirms that
                // SYSADMIN carries that id.
                Assert.Equal(1, admin.RefRoleId);
                var folder = context.RefFolders.Single(f => f.FolderName == "Organization");

                // The transaction is never committed, so disposing it rolls back the three forms
                // and their grants. This keeps the seed counts true for the other tests.
                using (context.Database.BeginTransaction())
                {
                    // One save each: after the seed's 28 forms these get 29, 30 and 31; the super
                    // admin menu leaves out id 30 among others.
                    var open = AddForm(context, folder, "Open", "0", true, admin, prg);
                    // This form has IsHidden "1", while the other two use "0". That difference
                    // alone keeps it out of every menu and out of CheckAuthForm.
                    var hidden = AddForm(context, folder, "Hidden", "1", true, admin, prg);
                    // Closed is granted only to PRG and has IsOpen false. It appears in PRG's
                    // closed menu but not its open one, yet the super-admin list below still
                    // includes it.
                    var closed = AddForm(context, folder, "Closed", "0", false, prg);
                    var menu = new MenuRepository(context);

                    // PRG's open menu: Closed fails the IsOpen filter and Hidden fails the hidden
                    // flag, which leaves only Open.
                    Assert.Equal(new[] { "Open" }, Names(menu.GetAuthFormByRoleId(true, prg.RefRoleId, "user1")));
                    // Names sorts the result, so "Closed" comes before "Open" whatever order the
                    // query returns.
                    Assert.Equal(new[] { "Closed", "Open" }, Names(menu.GetAuthFormByRoleId(false, prg.RefRoleId, "user1")));
                    // CheckAuthForm passes the closed form, so it does not look at IsOpen, but it
                    // still rejects the hidden one.
                    Assert.True(menu.CheckAuthForm(prg.RefRoleId, "Closed"));
                    Assert.False(menu.CheckAuthForm(prg.RefRoleId, "Hidden"));

                    // The list is materialised once, so the count and distinct checks below see
                    // the same result.
                    var superAdmin = menu.GetAuthFormByRoleId(true, 1, "SuperAdmin").ToList();
                    // Open is granted to two roles. The counts match only if it appears once, not
                    // once per grant.
                    Assert.Equal(superAdmin.Count, superAdmin.Select(f => f.RefFormId).Distinct().Count());
                    // 28 seeded forms plus Open and Closed gives 30. Hidden is left out.
                    Assert.Equal(28 + 2, superAdmin.Count);
                    Assert.Contains(superAdmin, f => f.FormName == "Closed");
                    Assert.DoesNotContain(superAdmin, f => f.FormName == "Hidden");
                    // Role 1 called as superadmin with false gets nothing, while in the first test
                    // role 1 called as user1 with false got 28 forms.
                    Assert.Empty(menu.GetAuthFormByRoleId(false, 1, "superadmin"));
                }
            }
        }

        /// <summary>
        /// Adds one form to the given folder and one AuthForm grant for each role passed in, then
        /// saves at once so each form gets its id before the next call. FormCode is "T" plus the
        /// first three letters of the name, so a name shorter than three characters makes Substring
        /// throw.
        /// </summary>
        private static RefForm AddForm(AMContext context, RefFolder folder, string name, string hidden, bool isOpen, params DomainModel.User_Management.RefRole[] roles)
        {
            var form = AmData.Audited(new RefForm
            {
                FormCode = "T" + name.Substring(0, 3), FormName = name, OrderNo = 9, IsHidden = hidden,
                IsOpen = isOpen, ControllerName = name, RefFolder = folder
            });
            context.RefForms.Add(form);
            foreach (var role in roles)
            {
                context.AuthForms.Add(AmData.Audited(new AuthForm { RefForm = form, RefRole = role }));
            }
            context.SaveChanges();
            return form;
        }

        /// <summary>
        /// Sorts the names so asserts compare which forms came back, not the order the menu query
        /// returned them in.
        /// </summary>
        private static IEnumerable<string> Names(IEnumerable<RefForm> forms)
        {
            return forms.Select(f => f.FormName).OrderBy(n => n);
        }
    }
}
