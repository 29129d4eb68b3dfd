/*
 * Takes one company row through create, update and delete with the repositories over an AMContext.
 * Each stage opens a new context, so every check reads the stored row rather than an entity the
 * context still tracks. Changes are written by committing a unit of work made from the same
 * context, or by the repository's own Save.
 */
using System;
using System.Linq;
using Dalrilin.DAL.Repositories.Organization;
using Dalrilin.DAL.Repositories.UserManagement;
using Dalrilin.DAL.UnitOfWork;
using Dalrilin.DomainModel.Organization;
using Xunit;

namespace Dalrilin.Tests.AM
{
    [Collection(AmData.Collection)]
    public class BaseRepositoryTests
    {
        [Fact]
        public void Find_add_update_delete_commit_through_the_unit_of_work_and_rollback()
        {
            long id;
            using (var context = AmData.Context())
            {
                var users = new RefUserRepository(context);
                // Seeded user1 comes back with its RefRoles included, two of them.
                Assert.Equal(2, users.FindAll(u => u.UserName == "user1", u => u.RefRoles).Single().RefRoles.Count);
                Assert.Equal("HO", new RefOfficeRepository(context).FindAll(o => o.RefOrg).Single(o => o.OfficeCode == "CIDENG").RefOrg.OrgName);
                // An id that no row has yields null.
                Assert.Null(users.FindById(-1));

                var companies = new CompanyRepository(context);
                var company = AmData.Audited(new Company { CompanyCode = "BASE", FullName = "Base Co" });
                companies.Create(company);
                new EFUnitOfWorkFactory(context).Create().Commit();
                // The id is read after the commit has stored the row.
                id = company.CompanyId;
            }
            using (var context = AmData.Context())
            {
                // Update writes a detached entity whole.
                var companies = new CompanyRepository(context);
                companies.Update(AmData.Audited(new Company { CompanyId = id, CompanyCode = "BASE", FullName = "Base Renamed" }));
                new EFUnitOfWorkFactory(context).Create().Commit();
            }
            using (var context = AmData.Context())
            {
                var companies = new CompanyRepository(context);
                Assert.Equal("Base Renamed", companies.FindById(id).FullName);
                companies.Delete(id);
                companies.Create(AmData.Audited(new Company { CompanyCode = "BASE2" }));
                var unitOfWork = new EFUnitOfWorkFactory(context).Create();
                // Rollback drops every pending change by disposing the shared context.
                unitOfWork.Rollback();
                // The rollback disposed the context, so any later query through it throws
                // InvalidOperationException.
                Assert.Throws<InvalidOperationException>(() => companies.FindById(id));
            }
            using (var context = AmData.Context())
            {
                var companies = new CompanyRepository(context);
                // The delete and the new BASE2 row were never written, so the company is still
                // there.
                Assert.NotNull(companies.FindById(id));
                Assert.False(companies.FindAll(c => c.CompanyCode == "BASE2").Any());
                companies.Delete(companies.FindById(id));
                // Save returns the number of rows written, here the one deleted company.
                Assert.Equal(1, companies.Save());
                Assert.Null(companies.FindById(id));
                // Only the seeded DEMO company is left.
                Assert.Equal(new[] { "DEMO" }, companies.FindAll().Select(c => c.CompanyCode));
            }
        }
    }
}
