/*
 * Fills a newly created AM database with one starter data set. It adds a company, a head-office
 * organization with its office, an employee, two roles and a user holding both roles. It also
 * builds a three-folder menu with one form and the four CRUD features, some of them granted to one
 * role. Records are linked through navigation properties rather than key values, so Entity
 * Framework derives the foreign keys and the insert order when the initializer saves after Seed.
 */
using System;
using System.Collections.Generic;
using System.Data.Entity;
using Dalrilin.DAL.DBContext;

using Dalrilin.DomainModel.Application_Management;
using Dalrilin.DomainModel.Organization;
using Dalrilin.DomainModel.User_Management;

namespace Dalrilin.DAL.DBInitializer
{
    /// <summary>
    /// Because this is CreateDatabaseIfNotExists, Seed runs only in the call that creates the
    /// database; an existing database is left as it is and is not reseeded.
    /// </summary>
    public class AMInitializer : CreateDatabaseIfNotExists<AMContext>
    {
        /// <summary>
        /// No primary or foreign keys are set anywhere here; each link is made by assigning the
        /// related object, and the keys are filled in on save.
        /// </summary>
        protected override void Seed(AMContext context)
        {
            // Company
            var company = new Company
            {
                CompanyCode = "IxdeVan",
                FullName = "Example Company Ltd",
                ShortName = "IxdeVan",
                Addr = "Example Street No: 1",
                PhnArea1 = "021",
                Phn1 = "5550100",
                PhnExt1 = "",
                PhnArea2 = "",
                Phn2 = "",
                PhnExt2 = "",
                PhnArea3 = "",
                Phn3 = "",
                PhnExt3 = "",
                FaxArea = "021",
                Fax = "5550101",
                CntctPersonName = "John Doe",
                CntctPersonJobTitle = "Direktur",
                CntctPersonEmail = "john.doe@example.com",
                CntctPersonMobilePhn1 = "0800000000",
                CntctPersonMobilePhn2 = "",
                UsrCrt = "user1",
                DtmCrt = DateTime.Now,
                UsrUpd = "user1",
                DtmUpd = DateTime.Now
            };

            // Organization
            var refOrg = new RefOrg
            {
                OrgName = "HO",
                HierarchyNo = 1,
                IsActive = "1",
                ParentId = null,
                UsrCrt = "user1",
                DtmCrt = DateTime.Now,
                UsrUpd = "user1",
                DtmUpd = DateTime.Now
            };

            // The office hangs under the HO organization through its RefOrg navigation; unlike the
            // company and organization, it is given no UsrCrt/DtmCrt audit values here.
            var refOffice = new RefOffice
            {
                RefOrg = refOrg,
                OfficeCode = "CIDENG",
                OfficeShortName = "CIDENG HO",
                OfficeName = "CIDENG HO",
                OfficeAddr = "EXAMPLE STREET NO 1",
                PhnArea1 = "021",
                Phn1 = "5550102",
                FaxArea = "021",
                Fax = "5550103",
                CntctPersonName = "JOHN DOE",
                CntctPersonJobTitle = "DIREKTUR",
                CntctPersonEmail = "JOHN.DOE@EXAMPLE.COM",
                IsActive = "1",
                IsOfficeClose = "0"
            };

            // The order of these Add calls does not fix the insert order; Entity Framework sorts
            // inserts by the relationships, so the organization is written before the office that
            // points to it.
            context.Companies.Add(company);
            context.RefOrgs.Add(refOrg);
            context.RefOffices.Add(refOffice);

            // User Management
            var refEmp = new RefEmp
            {
                EmpNo = "EMP123456789",
                EmpName = "Jane Roe",
                JoinDt = new DateTime(2011, 1, 03),
                Addr = "Jakarta Barat",
                PhnArea1 = "021",
                Phn1 = "5550104",
                MobilePhn1 = "0800000001",
                IsActive = "1",
                UsrCrt = "user1",
                DtmCrt = DateTime.Now,
                UsrUpd = "user1",
                DtmUpd = DateTime.Now
            };
            // A new list is assigned so the employee starts linked to exactly one office, the head
            // office created above.
            refEmp.RefOffices = new List<RefOffice>();
            refEmp.RefOffices.Add(refOffice);

            var refRole1 = new RefRole
            {
                RoleCode = "SYSADMIN",
                RoleName = "System Administrator",
                IsActive = "1",
                UsrCrt = "user1",
                DtmCrt = DateTime.Now,
                UsrUpd = "user1",
                DtmUpd = DateTime.Now
            };

            var refRole2 = new RefRole
            {
                RoleCode = "PRG",
                RoleName = "Programmer",
                IsActive = "1",
                UsrCrt = "user1",
                DtmCrt = DateTime.Now,
                UsrUpd = "user1",
                DtmUpd = DateTime.Now
            };

            // The user name user1 is the same value written into every UsrCrt and UsrUpd field of
            // this seed; zero failed attempts and IsLockedOut "0" make the account start unlocked,
            // and flags throughout use the strings "1" and "0".
            var refUser1 = new RefUser
            {
                UserName = "user1",
                Password = "<PASSWORD_HASH>",
                FailPwdCount = 0,
                IsLockedOut = "0",
                IsActive = "1",
                UsrCrt = "user1",
                DtmCrt = DateTime.Now,
                UsrUpd = "user1",
                DtmUpd = DateTime.Now
            };
            // The user is linked to both roles through this collection and to the employee through
            // RefEmp.
            refUser1.RefRoles = new List<RefRole>();
            refUser1.RefEmp = refEmp;
            refUser1.RefRoles.Add(refRole1);
            refUser1.RefRoles.Add(refRole2);

            // refRole2 is never passed to RefRoles.Add; it is still inserted because DbSet.Add
            // also adds new objects reachable from the added one, here through refUser1.RefRoles.
            context.RefEmps.Add(refEmp);
            context.RefRoles.Add(refRole1);
            context.RefUsers.Add(refUser1);

            // Application Management
            var refFolder1 = new RefFolder
            {
                FolderName = "Application Manager",
                HierarchyNo = 0,
                OrderNo = 1,
                IsHidden = "0",
                UsrCrt = "user1",
                DtmCrt = DateTime.Now,
                UsrUpd = "user1",
                DtmUpd = DateTime.Now
            };
            context.RefFolders.Add(refFolder1);

            // HierarchyNo marks depth (0 for the root "Application Manager", 1 for its children),
            // and OrderNo orders siblings: User Management is 1 and Menu Management is 2 under the
            // same ParentFolder.
            var refFolder2 = new RefFolder
            {
                FolderName = "User Management",
                HierarchyNo = 1,
                OrderNo = 1,
                IsHidden = "0",
                UsrCrt = "user1",
                ParentFolder = refFolder1,
                DtmCrt = DateTime.Now,
                UsrUpd = "user1",
                DtmUpd = DateTime.Now
            };
            context.RefFolders.Add(refFolder2);

            var refFolder3 = new RefFolder
            {
                FolderName = "Menu Management",
                HierarchyNo = 1,
                OrderNo = 2,
                IsHidden = "0",
                ParentFolder = refFolder1,
                UsrCrt = "user1",
                DtmCrt = DateTime.Now,
                UsrUpd = "user1",
                DtmUpd = DateTime.Now
            };
            context.RefFolders.Add(refFolder3);

            // The form sits in the User Management folder; FormUrl is an application-relative path
            // and ControllerName names the MVC controller that serves it.
            var refForm1 = new RefForm
            {
                FormCode = "0001",
                FormName = "User List",
                OrderNo = 1,
                FormUrl = "~/User",
                IsHidden = "0",
                ControllerName = "User",
                RefFolder = refFolder2,
                UsrCrt = "user1",
                DtmCrt = DateTime.Now,
                UsrUpd = "user1",
                DtmUpd = DateTime.Now
            };
            context.RefForms.Add(refForm1);

            // The form is granted to the SYSADMIN role only; the PRG role receives no AuthForm
            // row.
            var authForm1 = new AuthForm
            {
                RefForm = refForm1,
                RefRole = refRole1,
                UsrCrt = "user1",
                DtmCrt = DateTime.Now,
                UsrUpd = "user1",
                DtmUpd = DateTime.Now
            };
            context.AuthForms.Add(authForm1);


            // The four features are the generic CRUD verbs, defined independently of any form and
            // then attached through AuthFormFeature rows.
            IList<RefFormFeature> refFormFeatures = new List<RefFormFeature>();

            RefFormFeature refFormFeature1 = new RefFormFeature
            {
                FeatureName = "CREATE",
            };

            RefFormFeature refFormFeature2 = new RefFormFeature
            {
                FeatureName = "READ",
            };

            RefFormFeature refFormFeature3 = new RefFormFeature
            {
                FeatureName = "UPDATE",
            };

            RefFormFeature refFormFeature4 = new RefFormFeature
            {
                FeatureName = "DELETE",
            };

            refFormFeatures.Add(refFormFeature1);
            refFormFeatures.Add(refFormFeature2);
            refFormFeatures.Add(refFormFeature3);
            refFormFeatures.Add(refFormFeature4);

            context.RefFormFeatures.AddRange(refFormFeatures);


            // Only CREATE, READ and UPDATE are linked to the SYSADMIN grant; the DELETE feature is
            // stored but has no AuthFormFeature row here.
            AuthFormFeature authFormFeature1 = new AuthFormFeature
            {
                AuthForm = authForm1,
                RefFormFeature = refFormFeature1
            };

            AuthFormFeature authFormFeature2 = new AuthFormFeature
            {
                AuthForm = authForm1,
                RefFormFeature = refFormFeature2
            };

            AuthFormFeature authFormFeature3 = new AuthFormFeature
            {
                AuthForm = authForm1,
                RefFormFeature = refFormFeature3
            };

            context.AuthFormFeatures.Add(authFormFeature1);
            context.AuthFormFeatures.Add(authFormFeature2);
            context.AuthFormFeatures.Add(authFormFeature3);


            // Once Seed returns, the database initializer calls SaveChanges, which writes the
            // whole graph above at once.
            base.Seed(context);
        }
    }
}
