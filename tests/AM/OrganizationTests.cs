/*
 * Reads the seeded organisation data through its repositories: one user, user1, with two roles and
 * one employee in the CIDENG office, one root organisation HO and the DEMO company. It checks the
 * user lookups by role, office, role code and id list, including the empty results for keys that
 * match nothing. It then adds office bank accounts, job titles and transaction types through
 * repository Create calls and saves them with one unit-of-work commit on the same context. The
 * reads after that commit show which lists filter on the active flag.
 */
using System.Collections.Generic;
using System.Linq;
using Dalrilin.DAL.Repositories.Organization;
using Dalrilin.DAL.Repositories.UserManagement;
using Dalrilin.DAL.UnitOfWork;
using Dalrilin.DomainModel.Organization;
using Xunit;

namespace Dalrilin.Tests.AM
{
    /// <summary>
    /// Shares the AmData collection with MenuTests, so the two classes do not run in parallel
    /// against the same data.
    /// </summary>
    [Collection(AmData.Collection)]
    public class OrganizationTests
    {
        [Fact]
        public void Users_roles_employees_and_office_structure_come_from_the_seed()
        {
            using (var context = AmData.Context())
            {
                var users = new RefUserRepository(context);
                var roles = new RefRoleRepository(context);
                var emps = new RefEmpRepository(context);
                // The CIDENG office id anchors the office filters below. That id plus 100 serves
                // as an office with no users.
                var office = new RefOfficeRepository(context).GetRefOfficeByCode("CIDENG");

                // Assert.Same below passes only if each lookup hands back this very instance,
                // which the one shared context makes possible.
                var user = users.GetRefUserAllList().Single(u => u.UserName == "user1");
                Assert.Equal(new[] { "PRG", "SYSADMIN" }, user.RefRoles.Select(r => r.RoleCode).OrderBy(c => c));
                Assert.Equal("Sample Employee", user.RefEmp.EmpName);
                Assert.Equal("CIDENG HO", user.RefEmp.RefOffices.Single().OfficeName);
                Assert.Same(user, users.GetRefUserListByRole("SYSADMIN", office.RefOfficeId).Single());
                // Role and office must both match: the right role in another office, or an unknown
                // role in the right office, gives an empty list.
                Assert.Empty(users.GetRefUserListByRole("SYSADMIN", office.RefOfficeId + 100));
                Assert.Empty(users.GetRefUserListByRole("NOROLE", office.RefOfficeId));
                Assert.Same(user, users.GetRefUserListByOfficeId(office.RefOfficeId).Single());
                Assert.Same(user, users.GetRefUserListByRoleCode("PRG").Single());
                // GetRefUserListByRole2 finds user1 when the third argument is CIDENG's id even
                // though the second is not. It finds nothing when neither office id is CIDENG's.
                Assert.Same(user, users.GetRefUserListByRole2("PRG", office.RefOfficeId + 100, office.RefOfficeId).Single());
                Assert.Empty(users.GetRefUserListByRole2("PRG", 0, office.RefOfficeId + 100));
                Assert.Same(user, users.GetRefUserListByUserIdList(new List<long> { user.RefUserId }).Single());
                // An empty id list gives an empty result, not every user.
                Assert.Empty(users.GetRefUserListByUserIdList(new List<long>()));
                // The row list of users carries the employee's name as an EmpName column.
                var userRow = AmData.Rows(users.GetRefUserList()).Single(r => (string)r["UserName"] == "user1");
                Assert.Equal("Sample Employee", userRow["EmpName"]);

                Assert.Equal("Programmer", roles.GetRefRoleAllListByCode("PRG").Single().RoleName);
                Assert.Equal(2, roles.GetRefRoleAllList().Count);
                // IsActive is a string column here, holding "1" for both seeded roles.
                Assert.Equal(new[] { "1", "1" }, AmData.Rows(roles.GetRefRoleList()).Select(r => r["IsActive"]));

                Assert.Equal("EMP123456789", emps.GetRefEmpAllList().Single().EmpNo);
                // No seeded employee is returned by GetRefEmpIsTicket.
                Assert.Empty(emps.GetRefEmpIsTicket());
                var empRow = AmData.Rows(emps.GetRefEmpList()).Single();
                Assert.Equal("08522222222", empRow["MobilePhn1"]);
                // The seeded employee has no job title, so its row's JobTitleName column is null.
                Assert.Null(empRow["JobTitleName"]);

                var org = new RefOrgRepository(context).GetRefOrgAllList().Single();
                Assert.Equal("HO", org.OrgName);
                Assert.Null(org.ParentId);
                // The CIDENG office belongs to the single root organisation, HO.
                Assert.Equal(org.RefOrgId, office.RefOrgId);
                Assert.Equal("HO", AmData.Rows(new RefOrgRepository(context).GetRefOrgList()).Single()["OrgName"]);
                Assert.Equal("PT. Example Trading", new CompanyRepository(context).GetCompanyList().Single(c => c.CompanyCode == "DEMO").FullName);

                // Office bank accounts, job titles and transaction types start empty: add some.
                var bankAccs = new OfficeBankAccRepository(context);
                var jobTitles = new RefJobTitleRepository(context);
                var transTypes = new RefTransTypeRepository(context);
                // The second account is inactive ("0"). This shows that the all-list filters on
                // IsActive while the lookup by number does not.
                bankAccs.Create(AmData.Audited(new OfficeBankAcc { AccNo = "ORG-001", IsActive = "1" }));
                bankAccs.Create(AmData.Audited(new OfficeBankAcc { AccNo = "ORG-002", IsActive = "0" }));
                jobTitles.Create(AmData.Audited(new RefJobTitle { JobTitleName = "Teller", Desc = "Counter" }));
                transTypes.Create(AmData.Audited(new RefTransType { IsActive = true }));
                transTypes.Create(AmData.Audited(new RefTransType { IsActive = false }));
                // One commit saves all five new rows before any of the reads below.
                new EFUnitOfWorkFactory(context).Create().Commit();

                Assert.Contains(bankAccs.GetOfficeBankAccAllList(), a => a.AccNo == "ORG-001");
                // GetOfficeBankAccAllList leaves out the inactive account. GetOfficeBankAccByNo
                // still returns it and gives null for an unknown number.
                Assert.DoesNotContain(bankAccs.GetOfficeBankAccAllList(), a => a.AccNo == "ORG-002");
                Assert.Equal("0", bankAccs.GetOfficeBankAccByNo("ORG-002").IsActive);
                Assert.Null(bankAccs.GetOfficeBankAccByNo("ORG-999"));
                Assert.Contains(jobTitles.GetRefJobTitleAllList(), j => j.JobTitleName == "Teller");
                Assert.Contains(AmData.Rows(jobTitles.GetRefJobTitleList()), r => (string)r["Desc"] == "Counter");
                // GetTransList returns only active types. The NotEmpty check keeps Assert.All from
                // passing on an empty list.
                Assert.All(transTypes.GetTransList(), t => Assert.True(t.IsActive));
                Assert.NotEmpty(transTypes.GetTransList());
            }
        }
    }
}
