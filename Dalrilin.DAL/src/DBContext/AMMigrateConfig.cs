/*
 * Seeds a new database with one company, code DEMO, and the starting data the application's login
 * and menu system needs. It also turns on automatic schema migrations for AMContext. The migrator
 * reads the two flags set in the constructor, brings the schema up to date, then calls Seed with a
 * context. Seed checks for the company code and, only when it is absent, builds one connected
 * object graph: company, organization, office, numbering sequence, employee, user, roles, menu
 * folders, forms, role grants and feature grants. The objects are linked through navigation
 * properties rather than key values, so Entity Framework works out the insert order and fills in
 * the foreign keys when the context is saved.
 */
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Data.Entity.Migrations;
using System.Linq;
using System.Web;
using Dalrilin.DomainModel.User_Management;
using Dalrilin.DomainModel.Organization;
using Dalrilin.DomainModel.Application_Management;
using Dalrilin.DomainModel.General;

namespace Dalrilin.DAL.DBContext
{
    /// <summary>
    /// Entity Framework 6 migrations configuration for AMContext. The migrator creates an instance,
    /// applies the two settings made in the constructor to the schema update, and then calls the
    /// Seed override. The class keeps no state of its own beyond those two inherited settings, so
    /// nothing carries over between runs except what is already in the database.
    /// </summary>
    public class AMMigrateConfig : DbMigrationsConfiguration<AMContext>
    {
        /// <summary>
        /// Both flags must be set before the migrator starts using this configuration. By the time
        /// Seed runs, the schema step has already finished, so changing either flag inside Seed
        /// would not affect that update.
        /// </summary>
        public AMMigrateConfig()
        {
            // With this set, the migrator compares the AMContext model with the database and
            // applies the difference itself. Changes to the model therefore reach the schema
            // without anyone having to write a code-based migration class for them.
            this.AutomaticMigrationsEnabled = true;

            // Without this flag, an automatic migration that would drop a column or table stops
            // with an exception instead of running. With it, the change goes through and any data
            // stored in the dropped parts is lost. Renaming or removing a property on one of the
            // entities seeded here will therefore discard that column's existing values on the
            // next update.
            this.AutomaticMigrationDataLossAllowed = true;
        }

        /// <summary>
        /// The migrator calls this after bringing the schema up to date, including on runs where no
        /// migration was pending, so the same database can pass through here many times. Nothing in
        /// this method writes to the database. Each Add only marks objects as Added in the context.
        /// The migrator saves the context after Seed returns, which writes every marked row in one
        /// SaveChanges call, and that call rolls back the whole batch if any single insert fails.
        /// </summary>
        protected override void Seed(AMContext context)
        {
            // The company is built before the guard so that its CompanyCode can serve as the
            // lookup key. It is not attached to the context until its Add call further down, so on
            // runs where the guard finds an existing row, this object is simply discarded. Each
            // DateTime.Now here and below is read separately, so DtmCrt and DtmUpd on the same
            // record can differ by a few ticks.
            var company = new Company()
            {
                CompanyCode = "DEMO",
                FullName = "PT. Example Trading",
                ShortName = "ExampleTrade",
                Addr = "Jln. Contoh No: 1",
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
                CntctPersonName = "JOHN DOE",
                CntctPersonJobTitle = "Direktur",
                CntctPersonEmail = "jane.doe@company.example",
                CntctPersonMobilePhn1 = "0800000001",
                CntctPersonMobilePhn2 = "",
                UsrCrt = "user1",
                DtmCrt = DateTime.Now,
                UsrUpd = "user1",
                DtmUpd = DateTime.Now
            };

            // The whole seed depends on this one check. If a company with code DEMO exists,
            // nothing inside the block runs, even if other tables such as the menus or roles are
            // empty. Only the company table is checked. If that one row is deleted and the
            // database is updated again, every other record in this block is inserted again as a
            // second copy, wherever the schema allows it. Any runs as a database query, with the
            // code sent as a parameter.
            if (!context.Companies.Any(comp => comp.CompanyCode == company.CompanyCode))
            {

                

                // A single application setting row with code EX_CURR_LIM_1. GsValue is stored as
                // the text "0%", not as a number, so anything that reads it gets the string
                // including the percent sign. IsUpdateable uses the same "1"/"0" string-flag style
                // as the IsActive, IsHidden and IsLockedOut fields elsewhere in this seed.
                var gSetting = new GeneralSetting()
                {
                    GsCode = "EX_CURR_LIM_1",
                    GsName = "Excel Upload Rate Setting",
                    IsUpdateable = "1",
                    GsValue="0%"
                    ,

                     UsrCrt = "[anonymous]",
                    DtmCrt = DateTime.Now,
                    UsrUpd = "[anonymous]",
                    DtmUpd = DateTime.Now
                };
                // This row is added first, but the order of rows in the final save is decided by
                // Entity Framework from the relationships, not by the order of these Add calls. No
                // navigation property is set on this setting, so it has no tie to the rest of the
                // graph.
                context.GeneralSettings.Add(gSetting);




                // Root of the organization tree. ParentId is null and no parent object is given.
                // HierarchyNo starts at 1 here, whereas the top-level menu folders further down
                // use 0. The office created next points to this object, and that link is how the
                // office row gets its organization key.
                var refOrg = new RefOrg()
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

                // The office is linked to the organization through the RefOrg navigation property,
                // not an id. The foreign key is therefore filled in after the organization row is
                // inserted in the same save. No audit fields are set on the office, so they keep
                // whatever defaults the RefOffice type gives them. This one office object is
                // shared by the numbering sequence and by the employee's office list.
                var refOffice = new RefOffice()
                {
                    RefOrg = refOrg,
                    OfficeCode = "CIDENG",
                    OfficeShortName = "CIDENG HO",
                    OfficeName = "CIDENG HO",
                    OfficeAddr = "JLN CONTOH NO 1",
                    PhnArea1 = "021",
                    Phn1 = "5550102",
                    FaxArea = "021",
                    Fax = "5550103",
                    CntctPersonName = "JANE DOE",
                    CntctPersonJobTitle = "DIREKTUR",
                    CntctPersonEmail = "JANE.DOE@COMPANY.EXAMPLE",
                    IsActive = "1",
                    IsOfficeClose = "0"
                };


                // The company, organization and office are attached here. Adding refOffice alone
                // would already attach refOrg, because Add marks every untracked object reachable
                // from the given one as Added; the separate Add for refOrg makes that explicit.
                // The company has no navigation link to any other object in this seed, so it is
                // saved as a standalone row.
                context.Companies.Add(company);
                context.RefOrgs.Add(refOrg);
                context.RefOffices.Add(refOffice);

                // A numbering sequence record with code CUST, tied to the single seeded office
                // through its navigation property. SeqNo starts at 1 and LengthNo is 5, and the
                // IsMonth, IsYear and IsBranch flags are all stored as the string "1". This method
                // only stores these values; it does not build any number from them.
                var masterSequence = new MasterSequence()
                {
                    RefOffice = refOffice,
                    MasterSeqCode = "CUST",
                    SeqName = "Customer Number",
                    SeqNo = 1,
                    LengthNo = 5,
                    Prefix = "C",
                    IsMonth = "1",
                    IsYear = "1",
                    IsBranch = "1",
                    UsrCrt = "user1",
                    DtmCrt = DateTime.Now,
                    UsrUpd = "user1",
                    DtmUpd = DateTime.Now
                };

                // The sequence reaches the office through its navigation property, and refOffice
                // is already tracked, so this Add only marks the sequence itself as Added.
                context.MasterSequences.Add(masterSequence);

                // The only employee created. The seeded user points to it through RefEmp, and it
                // reaches the organization through its office list, giving the chain user,
                // employee, office, organization. Its audit fields use the same user name as the
                // organization records.
                var refEmp = new RefEmp()
                {
                    EmpNo = "EMP123456789",
                    EmpName = "Sample Employee",
                    JoinDt = new DateTime(2011, 1, 3),
                    Addr = "Jakarta Barat",
                    PhnArea1 = "021",
                    Phn1 = "55500104",
                    MobilePhn1 = "08522222222",
                    IsActive = "1",
                    UsrCrt = "user1",
                    DtmCrt = DateTime.Now,
                    UsrUpd = "user1",
                    DtmUpd = DateTime.Now
                };

                // The office list is created here, before the Add. This replaces whatever the
                // RefEmp constructor may have put in the property. If the property started out
                // null, calling Add on it without this line would throw a NullReferenceException.
                // Entity Framework records the link between employee and office from this
                // collection when the graph is saved.
                refEmp.RefOffices = new List<RefOffice>();
                refEmp.RefOffices.Add(refOffice);

                // SYSADMIN role. Every AuthForm grant further down names this role, so it is the
                // role that receives access to all 28 seeded forms.
                var refRole1 = new RefRole()
                {
                    RoleCode = "SYSADMIN",
                    RoleName = "System Administrator",
                    IsActive = "1",
                    UsrCrt = "user1",
                    DtmCrt = DateTime.Now,
                    UsrUpd = "user1",
                    DtmUpd = DateTime.Now
                };

                // PRG role. No AuthForm in this seed refers to it, so this data gives it no form
                // grants. It is tied to the user only through the RefRoles collection.
                var refRole2 = new RefRole()
                {
                    RoleCode = "PRG",
                    RoleName = "Programmer",
                    IsActive = "1",
                    UsrCrt = "user1",
                    DtmCrt = DateTime.Now,
                    UsrUpd = "user1",
                    DtmUpd = DateTime.Now
                };

                // The single login account. RefRoles is initialized inline, so the two Add calls
                // that follow do not need a null check. RefEmp links the account to the employee,
                // which is how the account reaches an office. FailPwdCount starts at 0 and
                // IsLockedOut at "0".
                var refUser = new RefUser()
                {
                    UserName = "user1",
                    Password = "<PASSWORD_HASH_PLACEHOLDER>",
                    FailPwdCount = 0,
                    IsLockedOut = "0",
                    IsActive = "1",
                    UsrCrt = "user1",
                    DtmCrt = DateTime.Now,
                    UsrUpd = "user1",
                    DtmUpd = DateTime.Now,
                    RefRoles = new List<RefRole>(),
                    RefEmp = refEmp
                };

                // The user gets both roles. refRole2 is never passed to a DbSet Add call in this
                // method, so this collection is what brings it into the context once refUser is
                // added.
                refUser.RefRoles.Add(refRole1);
                refUser.RefRoles.Add(refRole2);


                // Adding the employee also reaches refOffice and refOrg. Because both are already
                // tracked as Added, they stay in that state, and no second copy of either is
                // marked.
                context.RefEmps.Add(refEmp);

                // Only refRole1 is added through the RefRoles set. refRole2 enters the context
                // when refUser is added, because Add follows the user's RefRoles collection.
                // Removing refRole2 from that list would therefore also drop the PRG role from the
                // seed.
                context.RefRoles.Add(refRole1);

                // Adding the user attaches the rest of its graph: both roles through RefRoles and
                // the employee through RefEmp. Entity Framework saves them, together with the
                // user's links to its roles, in the same batch.
                context.RefUsers.Add(refUser);

                // Menu folders form a two-level tree. Top-level folders have HierarchyNo 0 and no
                // ParentFolder, and their OrderNo sets their place among the other top-level
                // folders: PORTAL 1, KYC 2, Currency 3, ACCMT 4. Each child has HierarchyNo 1, a
                // ParentFolder object, and an OrderNo counted within that parent. The variable
                // numbers (1 to 8, 16 to 19, 23 to 25) are only names and do not follow menu
                // order.
                var refFolder1 = new RefFolder()
                {
                    FolderName = "PORTAL",
                    HierarchyNo = 0,
                    OrderNo = 1,
                    IsHidden = "0",
                    UsrCrt = "[Anonymous]",
                    DtmCrt = DateTime.Now,
                    UsrUpd = "[Anonymous]",
                    DtmUpd = DateTime.Now,
                };

                // Each of the 15 folders gets its own Add call, so none of them relies on being
                // reached through a child's ParentFolder link to enter the context.
                context.RefFolders.Add(refFolder1);

                // First child of PORTAL. ParentFolder is set as an object, so the parent key is
                // filled in once refFolder1 is inserted. HierarchyNo 1 has to be kept consistent
                // with having a parent by hand, because nothing here derives one value from the
                // other.
                var refFolder2 = new RefFolder()
                {
                    FolderName = "Organization",
                    HierarchyNo = 1,
                    OrderNo = 1,
                    IsHidden = "0",
                    UsrCrt = "[Anonymous]",
                    ParentFolder = refFolder1,
                    DtmCrt = DateTime.Now,
                    UsrUpd = "[Anonymous]",
                    DtmUpd = DateTime.Now
                };
                context.RefFolders.Add(refFolder2);

                // Second child of PORTAL. It holds only form 0004.
                var refFolder3 = new RefFolder()
                {
                    FolderName = "User Management",
                    HierarchyNo = 1,
                    OrderNo = 2,
                    IsHidden = "0",
                    ParentFolder = refFolder1,
                    UsrCrt = "[Anonymous]",
                    DtmCrt = DateTime.Now,
                    UsrUpd = "[Anonymous]",
                    DtmUpd = DateTime.Now
                };
                context.RefFolders.Add(refFolder3);

                // Third child of PORTAL. It holds forms 0005 and 0006, with OrderNo 1 and 2.
                var refFolder4 = new RefFolder()
                {
                    FolderName = "Menu Setting",
                    HierarchyNo = 1,
                    OrderNo = 3,
                    IsHidden = "0",
                    ParentFolder = refFolder1,
                    UsrCrt = "[Anonymous]",
                    DtmCrt = DateTime.Now,
                    UsrUpd = "[Anonymous]",
                    DtmUpd = DateTime.Now
                };
                context.RefFolders.Add(refFolder4);


                // Fourth child of PORTAL and the largest folder. Forms 0007 to 0014 and 0016 are
                // placed here with OrderNo 1 to 9.
                var refFolder5 = new RefFolder()
                {
                    FolderName = "General Setting",
                    HierarchyNo = 1,
                    OrderNo = 4,
                    IsHidden = "0",
                    ParentFolder = refFolder1,
                    UsrCrt = "[Anonymous]",
                    DtmCrt = DateTime.Now,
                    UsrUpd = "[Anonymous]",
                    DtmUpd = DateTime.Now
                };
                context.RefFolders.Add(refFolder5);




                // Second top-level folder. Its three children are Customer (OrderNo 1), Customer
                // Level Setting (2) and New Customer (3).
                var refFolder16 = new RefFolder()
                {
                    FolderName = "KYC",
                    HierarchyNo = 0,
                    OrderNo = 2,
                    IsHidden = "0",
                    UsrCrt = "[Anonymous]",
                    DtmCrt = DateTime.Now,
                    UsrUpd = "[Anonymous]",
                    DtmUpd = DateTime.Now
                };
                context.RefFolders.Add(refFolder16);

                // Holds the single form 0017.
                var refFolder17 = new RefFolder()
                {
                    FolderName = "Customer",
                    HierarchyNo = 1,
                    OrderNo = 1,
                    IsHidden = "0",
                    ParentFolder = refFolder16,
                    UsrCrt = "[Anonymous]",
                    DtmCrt = DateTime.Now,
                    UsrUpd = "[Anonymous]",
                    DtmUpd = DateTime.Now
                };
                context.RefFolders.Add(refFolder17);

                // Holds forms 0015 (OrderNo 1) and 0019 (OrderNo 3).
                var refFolder18 = new RefFolder()
                {
                    FolderName = "Customer Level Setting",
                    HierarchyNo = 1,
                    OrderNo = 2,
                    IsHidden = "0",
                    ParentFolder = refFolder16,
                    UsrCrt = "[Anonymous]",
                    DtmCrt = DateTime.Now,
                    UsrUpd = "[Anonymous]",
                    DtmUpd = DateTime.Now
                };
                context.RefFolders.Add(refFolder18);

                // Holds forms 0025 (OrderNo 1) and 0024 (OrderNo 2), so within this folder the
                // form with the higher code is listed first.
                var refFolder19 = new RefFolder()
                {
                    FolderName = "New Customer",
                    HierarchyNo = 1,
                    OrderNo = 3,
                    IsHidden = "0",
                    ParentFolder = refFolder16,
                    UsrCrt = "[Anonymous]",
                    DtmCrt = DateTime.Now,
                    UsrUpd = "[Anonymous]",
                    DtmUpd = DateTime.Now
                };
                context.RefFolders.Add(refFolder19);

                // Third top-level folder, with two children: Setting (OrderNo 1) and Rate (OrderNo
                // 2).
                var refFolder6 = new RefFolder()
                {
                    FolderName = "Currency",
                    HierarchyNo = 0,
                    OrderNo = 3,
                    IsHidden = "0",
                    UsrCrt = "[Anonymous]",
                    DtmCrt = DateTime.Now,
                    UsrUpd = "[Anonymous]",
                    DtmUpd = DateTime.Now
                };

                context.RefFolders.Add(refFolder6);

                // Holds forms 0022 and 0023, which carry OrderNo 4 and 5 even though they are the
                // only forms in this folder.
                var refFolder7 = new RefFolder()
                {
                    FolderName = "Setting",
                    HierarchyNo = 1,
                    OrderNo = 1,
                    IsHidden = "0",
                    ParentFolder = refFolder6,
                    UsrCrt = "[Anonymous]",
                    DtmCrt = DateTime.Now,
                    UsrUpd = "[Anonymous]",
                    DtmUpd = DateTime.Now
                };
                context.RefFolders.Add(refFolder7);


                // Holds the two rate forms, 0020 and 0021.
                var refFolder8 = new RefFolder()
                {
                    FolderName = "Rate",
                    HierarchyNo = 1,
                    OrderNo = 2,
                    IsHidden = "0",
                    ParentFolder = refFolder6,
                    UsrCrt = "[Anonymous]",
                    DtmCrt = DateTime.Now,
                    UsrUpd = "[Anonymous]",
                    DtmUpd = DateTime.Now
                };
                context.RefFolders.Add(refFolder8);


                // Fourth and last top-level folder. Its children are Counter Part (OrderNo 1) and
                // CIF (OrderNo 2).
                var refFolder23 = new RefFolder()
                {
                    FolderName = "ACCMT",
                    HierarchyNo = 0,
                    OrderNo = 4,
                    IsHidden = "0",
                    UsrCrt = "[Anonymous]",
                    DtmCrt = DateTime.Now,
                    UsrUpd = "[Anonymous]",
                    DtmUpd = DateTime.Now
                };
                context.RefFolders.Add(refFolder23);

                // Holds forms 0026 to 0029, with OrderNo 1 to 4.
                var refFolder24 = new RefFolder()
                {
                    FolderName = "Counter Part",
                    HierarchyNo = 1,
                    OrderNo = 1,
                    IsHidden = "0",
                    ParentFolder = refFolder23,
                    UsrCrt = "[Anonymous]",
                    DtmCrt = DateTime.Now,
                    UsrUpd = "[Anonymous]",
                    DtmUpd = DateTime.Now
                };
                context.RefFolders.Add(refFolder24);

                // Holds only form 0030. That is the one form whose grant gets read access alone in
                // the feature links at the end of this method.
                var refFolder25 = new RefFolder()
                {
                    FolderName = "CIF",
                    HierarchyNo = 1,
                    OrderNo = 2,
                    IsHidden = "0",
                    ParentFolder = refFolder23,
                    UsrCrt = "[Anonymous]",
                    DtmCrt = DateTime.Now,
                    UsrUpd = "[Anonymous]",
                    DtmUpd = DateTime.Now
                };
                context.RefFolders.Add(refFolder25);

                // Forms are the menu entries. Each has a four-digit FormCode string, an
                // application-relative FormUrl starting with "~/", a ControllerName, an OrderNo
                // within its folder, and the RefFolder object it appears under. ControllerName
                // repeats across forms: Customer three times, and CurrencyRate, CounterPart and
                // CounterPartType twice each. So ControllerName alone does not identify a form in
                // this data.
                var refForm0001 = new RefForm()
                {
                    FormCode = "0001",
                    FormName = "Company Profile",
                    OrderNo = 1,
                    FormUrl = "~/Company",
                    IsHidden = "0",
                    ControllerName = "Company",
                    RefFolder = refFolder2,
                    UsrCrt = "[Anonymous]",
                    DtmCrt = DateTime.Now,
                    UsrUpd = "[Anonymous]",
                    DtmUpd = DateTime.Now
                };

                context.RefForms.Add(refForm0001);

                // Second form in the Organization folder, after 0001.
                var refForm0002 = new RefForm()
                {
                    FormCode = "0002",
                    FormName = "Office",
                    OrderNo = 2,
                    FormUrl = "~/Office",
                    IsHidden = "0",
                    ControllerName = "Office",
                    RefFolder = refFolder2,
                    UsrCrt = "[Anonymous]",
                    DtmCrt = DateTime.Now,
                    UsrUpd = "[Anonymous]",
                    DtmUpd = DateTime.Now
                };
                context.RefForms.Add(refForm0002);

                // The only form in User Management, yet its OrderNo is 2. OrderNo values are
                // stored exactly as given; nothing here renumbers them to start at 1.
                var refForm0004 = new RefForm()
                {
                    FormCode = "0004",
                    FormName = "Role",
                    OrderNo = 2,
                    FormUrl = "~/Role",
                    IsHidden = "0",
                    ControllerName = "Role",
                    RefFolder = refFolder3,
                    UsrCrt = "[Anonymous]",
                    DtmCrt = DateTime.Now,
                    UsrUpd = "[Anonymous]",
                    DtmUpd = DateTime.Now
                };

                context.RefForms.Add(refForm0004);

                // First of the two forms in the Menu Setting folder.
                var refForm0005 = new RefForm()
                {
                    FormCode = "0005",
                    FormName = "Folder",
                    OrderNo = 1,
                    FormUrl = "~/Folder",
                    IsHidden = "0",
                    ControllerName = "Folder",
                    RefFolder = refFolder4,
                    UsrCrt = "[Anonymous]",
                    DtmCrt = DateTime.Now,
                    UsrUpd = "[Anonymous]",
                    DtmUpd = DateTime.Now
                };

                context.RefForms.Add(refForm0005);

                var refForm0006 = new RefForm()
                {
                    FormCode = "0006",
                    FormName = "Form",
                    OrderNo = 2,
                    FormUrl = "~/Form",
                    IsHidden = "0",
                    ControllerName = "Form",
                    RefFolder = refFolder4,
                    UsrCrt = "[Anonymous]",
                    DtmCrt = DateTime.Now,
                    UsrUpd = "[Anonymous]",
                    DtmUpd = DateTime.Now
                };

                context.RefForms.Add(refForm0006);

                // Start of the nine General Setting forms. OrderNo runs from 1 to 8 for codes 0007
                // to 0014, and is 9 for 0016.
                var refForm0007 = new RefForm()
                {
                    FormCode = "0007",
                    FormName = "Job Position",
                    OrderNo = 1,
                    FormUrl = "~/JobTitle",
                    IsHidden = "0",
                    ControllerName = "JobTitle",
                    RefFolder = refFolder5,
                    UsrCrt = "[Anonymous]",
                    DtmCrt = DateTime.Now,
                    UsrUpd = "[Anonymous]",
                    DtmUpd = DateTime.Now
                };

                context.RefForms.Add(refForm0007);

                var refForm0008 = new RefForm()
                {
                    FormCode = "0008",
                    FormName = "Organization Structure",
                    OrderNo = 2,
                    FormUrl = "~/OrganizationStructure",
                    IsHidden = "0",
                    ControllerName = "OrganizationStructure",
                    RefFolder = refFolder5,
                    UsrCrt = "[Anonymous]",
                    DtmCrt = DateTime.Now,
                    UsrUpd = "[Anonymous]",
                    DtmUpd = DateTime.Now
                };

                context.RefForms.Add(refForm0008);

                // Forms 0009 to 0013 all use URLs under ~/Common, while their ControllerName holds
                // only the last path segment.
                var refForm0009 = new RefForm()
                {
                    FormCode = "0009",
                    FormName = "Bank",
                    OrderNo = 3,
                    FormUrl = "~/Common/Bank",
                    IsHidden = "0",
                    ControllerName = "Bank",
                    RefFolder = refFolder5,
                    UsrCrt = "[Anonymous]",
                    DtmCrt = DateTime.Now,
                    UsrUpd = "[Anonymous]",
                    DtmUpd = DateTime.Now
                };

                context.RefForms.Add(refForm0009);

                var refForm0010 = new RefForm()
                {
                    FormCode = "0010",
                    FormName = "Country",
                    OrderNo = 4,
                    FormUrl = "~/Common/Country",
                    IsHidden = "0",
                    ControllerName = "Country",
                    RefFolder = refFolder5,
                    UsrCrt = "[Anonymous]",
                    DtmCrt = DateTime.Now,
                    UsrUpd = "[Anonymous]",
                    DtmUpd = DateTime.Now
                };

                context.RefForms.Add(refForm0010);

                var refForm0011 = new RefForm()
                {
                    FormCode = "0011",
                    FormName = "Currency List",
                    OrderNo = 5,
                    FormUrl = "~/Common/Currency",
                    IsHidden = "0",
                    ControllerName = "Currency",
                    RefFolder = refFolder5,
                    UsrCrt = "[Anonymous]",
                    DtmCrt = DateTime.Now,
                    UsrUpd = "[Anonymous]",
                    DtmUpd = DateTime.Now
                };

                context.RefForms.Add(refForm0011);

                var refForm0012 = new RefForm()
                {
                    FormCode = "0012",
                    FormName = "Identity Type",
                    OrderNo = 6,
                    FormUrl = "~/Common/IdType",
                    IsHidden = "0",
                    ControllerName = "IdType",
                    RefFolder = refFolder5,
                    UsrCrt = "[Anonymous]",
                    DtmCrt = DateTime.Now,
                    UsrUpd = "[Anonymous]",
                    DtmUpd = DateTime.Now
                };

                context.RefForms.Add(refForm0012);

                var refForm0013 = new RefForm()
                {
                    FormCode = "0013",
                    FormName = "Business Type",
                    OrderNo = 7,
                    FormUrl = "~/Common/BusinessType",
                    IsHidden = "0",
                    ControllerName = "BusinessType",
                    RefFolder = refFolder5,
                    UsrCrt = "[Anonymous]",
                    DtmCrt = DateTime.Now,
                    UsrUpd = "[Anonymous]",
                    DtmUpd = DateTime.Now
                };

                context.RefForms.Add(refForm0013);

                // Eighth General Setting entry. Its URL and ControllerName both use
                // GeneralSetting, the same name as the set that the first record of this method
                // goes into.
                var refForm0014 = new RefForm()
                {
                    FormCode = "0014",
                    FormName = "Application Setting",
                    OrderNo = 8,
                    FormUrl = "~/GeneralSetting",
                    IsHidden = "0",
                    ControllerName = "GeneralSetting",
                    RefFolder = refFolder5,
                    UsrCrt = "[Anonymous]",
                    DtmCrt = DateTime.Now,
                    UsrUpd = "[Anonymous]",
                    DtmUpd = DateTime.Now
                };

                context.RefForms.Add(refForm0014);

                // Placed in the Customer Level Setting folder under KYC, unlike the next form,
                // 0016, which goes into General Setting under PORTAL.
                var refForm0015 = new RefForm()
                {
                    FormCode = "0015",
                    FormName = "Customer Level",
                    OrderNo = 1,
                    FormUrl = "~/KYC/CustomerLevel",
                    IsHidden = "0",
                    ControllerName = "CustomerLevel",
                    RefFolder = refFolder18,
                    UsrCrt = "[Anonymous]",
                    DtmCrt = DateTime.Now,
                    UsrUpd = "[Anonymous]",
                    DtmUpd = DateTime.Now
                };

                context.RefForms.Add(refForm0015);

                // Although its URL is under ~/KYC, this form is placed in General Setting
                // (refFolder5) as its ninth entry. The folder a form appears in is set only by
                // RefFolder, not by its URL path.
                var refForm0016 = new RefForm()
                {
                    FormCode = "0016",
                    FormName = "Occupation",
                    OrderNo = 9,
                    FormUrl = "~/KYC/Job",
                    IsHidden = "0",
                    ControllerName = "Job",
                    RefFolder = refFolder5,
                    UsrCrt = "[Anonymous]",
                    DtmCrt = DateTime.Now,
                    UsrUpd = "[Anonymous]",
                    DtmUpd = DateTime.Now
                };

                context.RefForms.Add(refForm0016);



                var refForm0017 = new RefForm()
                {
                    FormCode = "0017",
                    FormName = "Master Customer",
                    OrderNo = 1,
                    FormUrl = "~/KYC/Customer",
                    IsHidden = "0",
                    ControllerName = "Customer",
                    RefFolder = refFolder17,
                    UsrCrt = "[Anonymous]",
                    DtmCrt = DateTime.Now,
                    UsrUpd = "[Anonymous]",
                    DtmUpd = DateTime.Now
                };

                context.RefForms.Add(refForm0017);


                // Second form in Customer Level Setting, with OrderNo 3. Its URL path begins with
                // ~/CurrencyRate even though its folder sits under KYC.
                var refForm0019 = new RefForm()
                {
                    FormCode = "0019",
                    FormName = "Customer Level Rate",
                    OrderNo = 3,
                    FormUrl = "~/CurrencyRate/CustomerLevelRate",
                    IsHidden = "0",
                    ControllerName = "CustomerLevelRate",
                    RefFolder = refFolder18,
                    UsrCrt = "[Anonymous]",
                    DtmCrt = DateTime.Now,
                    UsrUpd = "[Anonymous]",
                    DtmUpd = DateTime.Now
                };

                context.RefForms.Add(refForm0019);

                // The only form whose FormUrl includes a query string, baseCurrency=IDR, stored as
                // part of the text. Forms 0020 and 0021 share the CurrencyRate controller and
                // differ in the stored URL by path and parameter.
                var refForm0020 = new RefForm()
                {
                    FormCode = "0020",
                    FormName = "Buy & Sell Rate - IDR",
                    OrderNo = 1,
                    FormUrl = "~/CurrencyRate/CurrencyRate/BaseCurrencyRate?baseCurrency=IDR",
                    IsHidden = "0",
                    ControllerName = "CurrencyRate",
                    RefFolder = refFolder8,
                    UsrCrt = "[Anonymous]",
                    DtmCrt = DateTime.Now,
                    UsrUpd = "[Anonymous]",
                    DtmUpd = DateTime.Now
                };

                context.RefForms.Add(refForm0020);

                // Same controller as 0020; here the URL is just the controller path, with no
                // action or parameter.
                var refForm0021 = new RefForm()
                {
                    FormCode = "0021",
                    FormName = "Master Currency Rate",
                    OrderNo = 2,
                    FormUrl = "~/CurrencyRate/CurrencyRate",
                    IsHidden = "0",
                    ControllerName = "CurrencyRate",
                    RefFolder = refFolder8,
                    UsrCrt = "[Anonymous]",
                    DtmCrt = DateTime.Now,
                    UsrUpd = "[Anonymous]",
                    DtmUpd = DateTime.Now
                };

                context.RefForms.Add(refForm0021);

                // Goes into the currency Setting folder with OrderNo 4, followed by 0023 with
                // OrderNo 5.
                var refForm0022 = new RefForm()
                {
                    FormCode = "0022",
                    FormName = "Bank Note Condition Setting",
                    OrderNo = 4,
                    FormUrl = "~/CurrencyRate/BankNoteCondSetting",
                    IsHidden = "0",
                    ControllerName = "BankNoteCondSetting",
                    RefFolder = refFolder7,
                    UsrCrt = "[Anonymous]",
                    DtmCrt = DateTime.Now,
                    UsrUpd = "[Anonymous]",
                    DtmUpd = DateTime.Now
                };


                context.RefForms.Add(refForm0022);

                var refForm0023 = new RefForm()
                {
                    FormCode = "0023",
                    FormName = "Rate Transaction Boundary",
                    OrderNo = 5,
                    FormUrl = "~/CurrencyRate/CurrRateTransBoundary",
                    IsHidden = "0",
                    ControllerName = "CurrRateTransBoundary",
                    RefFolder = refFolder7,
                    UsrCrt = "[Anonymous]",
                    DtmCrt = DateTime.Now,
                    UsrUpd = "[Anonymous]",
                    DtmUpd = DateTime.Now
                };

                context.RefForms.Add(refForm0023);

                // Shares the Customer controller with 0017 and 0025. It sits in the New Customer
                // folder and is reached through its own action path.
                var refForm0024 = new RefForm()
                {
                    FormCode = "0024",
                    FormName = "New Customer",
                    OrderNo = 2,
                    FormUrl = "~/KYC/Customer/NewCustomer",
                    IsHidden = "0",
                    ControllerName = "Customer",
                    RefFolder = refFolder19,
                    UsrCrt = "[Anonymous]",
                    DtmCrt = DateTime.Now,
                    UsrUpd = "[Anonymous]",
                    DtmUpd = DateTime.Now
                };

                context.RefForms.Add(refForm0024);

                // Has OrderNo 1, so it is listed before 0024 in the New Customer folder.
                var refForm0025 = new RefForm()
                {
                    FormCode = "0025",
                    FormName = "Customer Setting",
                    OrderNo = 1,
                    FormUrl = "~/KYC/Customer/Setting",
                    IsHidden = "0",
                    ControllerName = "Customer",
                    RefFolder = refFolder19,
                    UsrCrt = "[Anonymous]",
                    DtmCrt = DateTime.Now,
                    UsrUpd = "[Anonymous]",
                    DtmUpd = DateTime.Now
                };

                context.RefForms.Add(refForm0025);


                //ACCMT

                var refForm0026 = new RefForm()
                {
                    FormCode = "0026",
                    FormName = "Counter Part",
                    OrderNo = 1,
                    FormUrl = "~/ACCMT/CounterPart/",
                    IsHidden = "0",
                    ControllerName = "CounterPart",
                    RefFolder = refFolder24,
                    UsrCrt = "[Anonymous]",
                    DtmCrt = DateTime.Now,
                    UsrUpd = "[Anonymous]",
                    DtmUpd = DateTime.Now
                };

                // The four ACCMT counter-part forms pair a list URL with an Add URL, for
                // CounterPart and for CounterPartType. The list URL of 0026 ends with a slash,
                // while that of 0028 does not.
                context.RefForms.Add(refForm0026);

                var refForm0027 = new RefForm()
                {
                    FormCode = "0027",
                    FormName = "New Counter Part",
                    OrderNo = 2,
                    FormUrl = "~/ACCMT/CounterPart/Add",
                    IsHidden = "0",
                    ControllerName = "CounterPart",
                    RefFolder = refFolder24,
                    UsrCrt = "[Anonymous]",
                    DtmCrt = DateTime.Now,
                    UsrUpd = "[Anonymous]",
                    DtmUpd = DateTime.Now
                };

                context.RefForms.Add(refForm0027);

                var refForm0028 = new RefForm()
                {
                    FormCode = "0028",
                    FormName = "Counter Part Type",
                    OrderNo = 3,
                    FormUrl = "~/ACCMT/CounterPartType",
                    IsHidden = "0",
                    ControllerName = "CounterPartType",
                    RefFolder = refFolder24,
                    UsrCrt = "[Anonymous]",
                    DtmCrt = DateTime.Now,
                    UsrUpd = "[Anonymous]",
                    DtmUpd = DateTime.Now
                };

                context.RefForms.Add(refForm0028);

                var refForm0029 = new RefForm()
                {
                    FormCode = "0029",
                    FormName = "New Counter Part Type",
                    OrderNo = 4,
                    FormUrl = "~/ACCMT/CounterPartType/Add",
                    IsHidden = "0",
                    ControllerName = "CounterPartType",
                    RefFolder = refFolder24,
                    UsrCrt = "[Anonymous]",
                    DtmCrt = DateTime.Now,
                    UsrUpd = "[Anonymous]",
                    DtmUpd = DateTime.Now
                };

                context.RefForms.Add(refForm0029);

                // The only form in the CIF folder; its OrderNo of 4 is stored as given.
                var refForm0030 = new RefForm()
                {
                    FormCode = "0030",
                    FormName = "Registered CIF",
                    OrderNo = 4,
                    FormUrl = "~/ACCMT/CIF",
                    IsHidden = "0",
                    ControllerName = "CIF",
                    RefFolder = refFolder25,
                    UsrCrt = "[Anonymous]",
                    DtmCrt = DateTime.Now,
                    UsrUpd = "[Anonymous]",
                    DtmUpd = DateTime.Now
                };

                // With this Add, all 28 forms are in the context, each linked to its folder
                // object. The folders are already tracked, so no folder is marked twice.
                context.RefForms.Add(refForm0030);


                // A grant links a form to a role. There are 28 grants, one for each seeded form,
                // and all of them are for refRole1. The grant numbers do not follow the form
                // codes: authForm1 is form 0008, and authForm19 is form 0001. The feature links at
                // the end refer to grants by these variables, so moving a grant to a different
                // form also changes what those feature links cover.
                var authForm1 = new AuthForm()
                {
                    RefForm = refForm0008,
                    RefRole = refRole1,
                    UsrCrt = "[Anonymous]",
                    DtmCrt = DateTime.Now,
                    UsrUpd = "[Anonymous]",
                    DtmUpd = DateTime.Now
                };

                context.AuthForms.Add(authForm1);

                // authForm2 is Office (0002) and authForm3 is Role (0004).
                var authForm2 = new AuthForm()
                {
                    RefForm = refForm0002,
                    RefRole = refRole1,
                    UsrCrt = "[Anonymous]",
                    DtmCrt = DateTime.Now,
                    UsrUpd = "[Anonymous]",
                    DtmUpd = DateTime.Now
                };

                context.AuthForms.Add(authForm2);

                var authForm3 = new AuthForm()
                {
                    RefForm = refForm0004,
                    RefRole = refRole1,
                    UsrCrt = "[Anonymous]",
                    DtmCrt = DateTime.Now,
                    UsrUpd = "[Anonymous]",
                    DtmUpd = DateTime.Now
                };

                context.AuthForms.Add(authForm3);

                // authForm4 grants Occupation (0016), out of code order. Its feature links are
                // near the end, under the Occupation heading.
                var authForm4 = new AuthForm()
                {
                    RefForm = refForm0016,
                    RefRole = refRole1,
                    UsrCrt = "[Anonymous]",
                    DtmCrt = DateTime.Now,
                    UsrUpd = "[Anonymous]",
                    DtmUpd = DateTime.Now
                };

                context.AuthForms.Add(authForm4);

                var authForm5 = new AuthForm()
                {
                    RefForm = refForm0007,
                    RefRole = refRole1,
                    UsrCrt = "[Anonymous]",
                    DtmCrt = DateTime.Now,
                    UsrUpd = "[Anonymous]",
                    DtmUpd = DateTime.Now
                };

                context.AuthForms.Add(authForm5);

                var authForm6 = new AuthForm()
                {
                    RefForm = refForm0012,
                    RefRole = refRole1,
                    UsrCrt = "[Anonymous]",
                    DtmCrt = DateTime.Now,
                    UsrUpd = "[Anonymous]",
                    DtmUpd = DateTime.Now
                };

                context.AuthForms.Add(authForm6);

                // authForm7 grants Application Setting (0014), and authForm8 grants Master
                // Currency Rate (0021).
                var authForm7 = new AuthForm()
                {
                    RefForm = refForm0014,
                    RefRole = refRole1,
                    UsrCrt = "[Anonymous]",
                    DtmCrt = DateTime.Now,
                    UsrUpd = "[Anonymous]",
                    DtmUpd = DateTime.Now
                };

                context.AuthForms.Add(authForm7);

                var authForm8 = new AuthForm()
                {
                    RefForm = refForm0021,
                    RefRole = refRole1,
                    UsrCrt = "[Anonymous]",
                    DtmCrt = DateTime.Now,
                    UsrUpd = "[Anonymous]",
                    DtmUpd = DateTime.Now
                };

                context.AuthForms.Add(authForm8);

                // authForm9 is Currency List (0011) and authForm10 is the IDR rate form (0020).
                // The feature section refers to them under those names.
                var authForm9 = new AuthForm()
                {
                    RefForm = refForm0011,
                    RefRole = refRole1,
                    UsrCrt = "[Anonymous]",
                    DtmCrt = DateTime.Now,
                    UsrUpd = "[Anonymous]",
                    DtmUpd = DateTime.Now
                };

                context.AuthForms.Add(authForm9);

                var authForm10 = new AuthForm()
                {
                    RefForm = refForm0020,
                    RefRole = refRole1,
                    UsrCrt = "[Anonymous]",
                    DtmCrt = DateTime.Now,
                    UsrUpd = "[Anonymous]",
                    DtmUpd = DateTime.Now
                };

                context.AuthForms.Add(authForm10);

                // authForm11 and authForm12 cover the two Menu Setting forms, 0005 and 0006.
                var authForm11 = new AuthForm()
                {
                    RefForm = refForm0005,
                    RefRole = refRole1,
                    UsrCrt = "[Anonymous]",
                    DtmCrt = DateTime.Now,
                    UsrUpd = "[Anonymous]",
                    DtmUpd = DateTime.Now
                };

                context.AuthForms.Add(authForm11);

                var authForm12 = new AuthForm()
                {
                    RefForm = refForm0006,
                    RefRole = refRole1,
                    UsrCrt = "[Anonymous]",
                    DtmCrt = DateTime.Now,
                    UsrUpd = "[Anonymous]",
                    DtmUpd = DateTime.Now
                };

                context.AuthForms.Add(authForm12);

                // authForm13 covers Master Customer (0017). authForm14 and authForm15 cover the
                // New Customer folder forms, 0024 and 0025.
                var authForm13 = new AuthForm()
                {
                    RefForm = refForm0017,
                    RefRole = refRole1,
                    UsrCrt = "[Anonymous]",
                    DtmCrt = DateTime.Now,
                    UsrUpd = "[Anonymous]",
                    DtmUpd = DateTime.Now
                };

                context.AuthForms.Add(authForm13);

                var authForm14 = new AuthForm()
                {
                    RefForm = refForm0024,
                    RefRole = refRole1,
                    UsrCrt = "[Anonymous]",
                    DtmCrt = DateTime.Now,
                    UsrUpd = "[Anonymous]",
                    DtmUpd = DateTime.Now
                };

                context.AuthForms.Add(authForm14);

                var authForm15 = new AuthForm()
                {
                    RefForm = refForm0025,
                    RefRole = refRole1,
                    UsrCrt = "[Anonymous]",
                    DtmCrt = DateTime.Now,
                    UsrUpd = "[Anonymous]",
                    DtmUpd = DateTime.Now
                };

                context.AuthForms.Add(authForm15);

                // authForm16 is Bank (0009) and authForm17 is Business Type (0013). Both are
                // General Setting forms whose grants come late in the list.
                var authForm16 = new AuthForm()
                {
                    RefForm = refForm0009,
                    RefRole = refRole1,
                    UsrCrt = "[Anonymous]",
                    DtmCrt = DateTime.Now,
                    UsrUpd = "[Anonymous]",
                    DtmUpd = DateTime.Now
                };

                context.AuthForms.Add(authForm16);

                var authForm17 = new AuthForm()
                {
                    RefForm = refForm0013,
                    RefRole = refRole1,
                    UsrCrt = "[Anonymous]",
                    DtmCrt = DateTime.Now,
                    UsrUpd = "[Anonymous]",
                    DtmUpd = DateTime.Now
                };

                context.AuthForms.Add(authForm17);

                var authForm18 = new AuthForm()
                {
                    RefForm = refForm0022,
                    RefRole = refRole1,
                    UsrCrt = "[Anonymous]",
                    DtmCrt = DateTime.Now,
                    UsrUpd = "[Anonymous]",
                    DtmUpd = DateTime.Now
                };

                context.AuthForms.Add(authForm18);

                // authForm19 grants Company Profile (0001), the lowest form code, near the end of
                // the list.
                var authForm19 = new AuthForm()
                {
                    RefForm = refForm0001,
                    RefRole = refRole1,
                    UsrCrt = "[Anonymous]",
                    DtmCrt = DateTime.Now,
                    UsrUpd = "[Anonymous]",
                    DtmUpd = DateTime.Now
                };

                context.AuthForms.Add(authForm19);

                var authForm20 = new AuthForm()
                {
                    RefForm = refForm0010,
                    RefRole = refRole1,
                    UsrCrt = "[Anonymous]",
                    DtmCrt = DateTime.Now,
                    UsrUpd = "[Anonymous]",
                    DtmUpd = DateTime.Now
                };

                context.AuthForms.Add(authForm20);

                var authForm21 = new AuthForm()
                {
                    RefForm = refForm0023,
                    RefRole = refRole1,
                    UsrCrt = "[Anonymous]",
                    DtmCrt = DateTime.Now,
                    UsrUpd = "[Anonymous]",
                    DtmUpd = DateTime.Now
                };

                context.AuthForms.Add(authForm21);

                // authForm22 and authForm23 cover the Customer Level Setting forms, 0015 and 0019.
                var authForm22 = new AuthForm()
                {
                    RefForm = refForm0015,
                    RefRole = refRole1,
                    UsrCrt = "[Anonymous]",
                    DtmCrt = DateTime.Now,
                    UsrUpd = "[Anonymous]",
                    DtmUpd = DateTime.Now
                };

                context.AuthForms.Add(authForm22);

                var authForm23 = new AuthForm()
                {
                    RefForm = refForm0019,
                    RefRole = refRole1,
                    UsrCrt = "[Anonymous]",
                    DtmCrt = DateTime.Now,
                    UsrUpd = "[Anonymous]",
                    DtmUpd = DateTime.Now
                };

                context.AuthForms.Add(authForm23);

                // authForm24 to authForm27 cover the four Counter Part folder forms, 0026 to 0029,
                // in code order.
                var authForm24 = new AuthForm()
                {
                    RefForm = refForm0026,
                    RefRole = refRole1,
                    UsrCrt = "[Anonymous]",
                    DtmCrt = DateTime.Now,
                    UsrUpd = "[Anonymous]",
                    DtmUpd = DateTime.Now
                };

                context.AuthForms.Add(authForm24);

                var authForm25 = new AuthForm()
                {
                    RefForm = refForm0027,
                    RefRole = refRole1,
                    UsrCrt = "[Anonymous]",
                    DtmCrt = DateTime.Now,
                    UsrUpd = "[Anonymous]",
                    DtmUpd = DateTime.Now
                };

                context.AuthForms.Add(authForm25);

                var authForm26 = new AuthForm()
                {
                    RefForm = refForm0028,
                    RefRole = refRole1,
                    UsrCrt = "[Anonymous]",
                    DtmCrt = DateTime.Now,
                    UsrUpd = "[Anonymous]",
                    DtmUpd = DateTime.Now
                };

                context.AuthForms.Add(authForm26);

                var authForm27 = new AuthForm()
                {
                    RefForm = refForm0029,
                    RefRole = refRole1,
                    UsrCrt = "[Anonymous]",
                    DtmCrt = DateTime.Now,
                    UsrUpd = "[Anonymous]",
                    DtmUpd = DateTime.Now
                };

                context.AuthForms.Add(authForm27);

                // The last grant, for Registered CIF (0030). Unlike the other 27 grants, it
                // receives only the READ feature further down.
                var authForm28 = new AuthForm()
                {
                    RefForm = refForm0030,
                    RefRole = refRole1,
                    UsrCrt = "[Anonymous]",
                    DtmCrt = DateTime.Now,
                    UsrUpd = "[Anonymous]",
                    DtmUpd = DateTime.Now
                };

                context.AuthForms.Add(authForm28);

                // The four feature rows. The feature links below pick them by list index, so the
                // order here matters: 0 is CREATE, 1 is READ, 2 is UPDATE and 3 is DELETE.
                // Inserting a new entry anywhere but the end would shift the indexes used below
                // and quietly change which feature each grant receives.
                IList<RefFormFeature> refFormFeatures = new List<RefFormFeature>()
                {
                    new RefFormFeature() {FeatureName = "CREATE"},
                    new RefFormFeature() {FeatureName = "READ"},
                    new RefFormFeature() {FeatureName = "UPDATE"},
                    new RefFormFeature() {FeatureName = "DELETE"}
                };

                // AddRange marks all four features as Added in one call. They carry only a
                // FeatureName and no audit fields.
                context.RefFormFeatures.AddRange(refFormFeatures);

                // Organization Structure
                var authFormFeature1 = new AuthFormFeature { AuthForm = authForm1, RefFormFeature = refFormFeatures[0] };
                // Grants 1 to 27 each get three feature links, at indexes 0, 1 and 2, which are
                // CREATE, READ and UPDATE. Index 3, DELETE, is linked to no grant. Grant 28 gets
                // READ alone, so the total is 27 × 3 + 1 = 82 links. Each AuthFormFeature sets
                // only its two navigation properties, so its keys come from the grant and feature
                // rows inserted in the same save.
                context.AuthFormFeatures.Add(authFormFeature1);

                var authFormFeature2 = new AuthFormFeature { AuthForm = authForm1, RefFormFeature = refFormFeatures[1] };
                context.AuthFormFeatures.Add(authFormFeature2);

                var authFormFeature3 = new AuthFormFeature { AuthForm = authForm1, RefFormFeature = refFormFeatures[2] };
                context.AuthFormFeatures.Add(authFormFeature3);

                // Bank
                var authFormFeature4 = new AuthFormFeature { AuthForm = authForm16, RefFormFeature = refFormFeatures[0] };
                // Bank is form 0009, granted through authForm16, so its links use that variable,
                // not authForm9.
                context.AuthFormFeatures.Add(authFormFeature4);

                var authFormFeature5 = new AuthFormFeature { AuthForm = authForm16, RefFormFeature = refFormFeatures[1] };
                context.AuthFormFeatures.Add(authFormFeature5);

                var authFormFeature6 = new AuthFormFeature { AuthForm = authForm16, RefFormFeature = refFormFeatures[2] };
                context.AuthFormFeatures.Add(authFormFeature6);

                // Bank Note Condition Setting
                var authFormFeature7 = new AuthFormFeature { AuthForm = authForm18, RefFormFeature = refFormFeatures[0] };
                // Bank Note Condition Setting is form 0022, granted through authForm18.
                context.AuthFormFeatures.Add(authFormFeature7);

                var authFormFeature8 = new AuthFormFeature { AuthForm = authForm18, RefFormFeature = refFormFeatures[1] };
                context.AuthFormFeatures.Add(authFormFeature8);

                var authFormFeature9 = new AuthFormFeature { AuthForm = authForm18, RefFormFeature = refFormFeatures[2] };
                context.AuthFormFeatures.Add(authFormFeature9);

                // Business Type
                var authFormFeature10 = new AuthFormFeature { AuthForm = authForm17, RefFormFeature = refFormFeatures[0] };
                context.AuthFormFeatures.Add(authFormFeature10);

                var authFormFeature11 = new AuthFormFeature { AuthForm = authForm17, RefFormFeature = refFormFeatures[1] };
                context.AuthFormFeatures.Add(authFormFeature11);

                var authFormFeature12 = new AuthFormFeature { AuthForm = authForm17, RefFormFeature = refFormFeatures[2] };
                context.AuthFormFeatures.Add(authFormFeature12);

                // Company Profile
                var authFormFeature13 = new AuthFormFeature { AuthForm = authForm19, RefFormFeature = refFormFeatures[0] };
                context.AuthFormFeatures.Add(authFormFeature13);

                var authFormFeature14 = new AuthFormFeature { AuthForm = authForm19, RefFormFeature = refFormFeatures[1] };
                context.AuthFormFeatures.Add(authFormFeature14);

                var authFormFeature15 = new AuthFormFeature { AuthForm = authForm19, RefFormFeature = refFormFeatures[2] };
                context.AuthFormFeatures.Add(authFormFeature15);

                // Country
                var authFormFeature16 = new AuthFormFeature { AuthForm = authForm20, RefFormFeature = refFormFeatures[0] };
                context.AuthFormFeatures.Add(authFormFeature16);

                var authFormFeature17 = new AuthFormFeature { AuthForm = authForm20, RefFormFeature = refFormFeatures[1] };
                context.AuthFormFeatures.Add(authFormFeature17);

                var authFormFeature18 = new AuthFormFeature { AuthForm = authForm20, RefFormFeature = refFormFeatures[2] };
                context.AuthFormFeatures.Add(authFormFeature18);

                // Currency List
                var authFormFeature19 = new AuthFormFeature { AuthForm = authForm9, RefFormFeature = refFormFeatures[0] };
                // Currency List is form 0011, granted through authForm9.
                context.AuthFormFeatures.Add(authFormFeature19);

                var authFormFeature20 = new AuthFormFeature { AuthForm = authForm9, RefFormFeature = refFormFeatures[1] };
                context.AuthFormFeatures.Add(authFormFeature20);

                var authFormFeature21 = new AuthFormFeature { AuthForm = authForm9, RefFormFeature = refFormFeatures[2] };
                context.AuthFormFeatures.Add(authFormFeature21);

                // Buy & Sell Rate - IDR
                var authFormFeature22 = new AuthFormFeature { AuthForm = authForm10, RefFormFeature = refFormFeatures[0] };
                // The IDR rate form is 0020, granted through authForm10.
                context.AuthFormFeatures.Add(authFormFeature22);

                var authFormFeature23 = new AuthFormFeature { AuthForm = authForm10, RefFormFeature = refFormFeatures[1] };
                context.AuthFormFeatures.Add(authFormFeature23);

                var authFormFeature24 = new AuthFormFeature { AuthForm = authForm10, RefFormFeature = refFormFeatures[2] };
                context.AuthFormFeatures.Add(authFormFeature24);

                // Rate Transaction Boundary
                var authFormFeature25 = new AuthFormFeature { AuthForm = authForm21, RefFormFeature = refFormFeatures[0] };
                context.AuthFormFeatures.Add(authFormFeature25);

                var authFormFeature26 = new AuthFormFeature { AuthForm = authForm21, RefFormFeature = refFormFeatures[1] };
                context.AuthFormFeatures.Add(authFormFeature26);

                var authFormFeature27 = new AuthFormFeature { AuthForm = authForm21, RefFormFeature = refFormFeatures[2] };
                context.AuthFormFeatures.Add(authFormFeature27);

                // Master Customer
                var authFormFeature28 = new AuthFormFeature { AuthForm = authForm13, RefFormFeature = refFormFeatures[0] };
                // Master Customer is form 0017, granted through authForm13.
                context.AuthFormFeatures.Add(authFormFeature28);

                var authFormFeature29 = new AuthFormFeature { AuthForm = authForm13, RefFormFeature = refFormFeatures[1] };
                context.AuthFormFeatures.Add(authFormFeature29);

                var authFormFeature30 = new AuthFormFeature { AuthForm = authForm13, RefFormFeature = refFormFeatures[2] };
                context.AuthFormFeatures.Add(authFormFeature30);

                // Customer Level
                var authFormFeature31 = new AuthFormFeature { AuthForm = authForm22, RefFormFeature = refFormFeatures[0] };
                context.AuthFormFeatures.Add(authFormFeature31);

                var authFormFeature32 = new AuthFormFeature { AuthForm = authForm22, RefFormFeature = refFormFeatures[1] };
                context.AuthFormFeatures.Add(authFormFeature32);

                var authFormFeature33 = new AuthFormFeature { AuthForm = authForm22, RefFormFeature = refFormFeatures[2] };
                context.AuthFormFeatures.Add(authFormFeature33);

                // Customer Level Rate
                var authFormFeature34 = new AuthFormFeature { AuthForm = authForm23, RefFormFeature = refFormFeatures[0] };
                context.AuthFormFeatures.Add(authFormFeature34);

                var authFormFeature35 = new AuthFormFeature { AuthForm = authForm23, RefFormFeature = refFormFeatures[1] };
                context.AuthFormFeatures.Add(authFormFeature35);

                var authFormFeature36 = new AuthFormFeature { AuthForm = authForm23, RefFormFeature = refFormFeatures[2] };
                context.AuthFormFeatures.Add(authFormFeature36);

                // New Customer
                var authFormFeature37 = new AuthFormFeature { AuthForm = authForm14, RefFormFeature = refFormFeatures[0] };
                context.AuthFormFeatures.Add(authFormFeature37);

                var authFormFeature38 = new AuthFormFeature { AuthForm = authForm14, RefFormFeature = refFormFeatures[1] };
                context.AuthFormFeatures.Add(authFormFeature38);

                var authFormFeature39 = new AuthFormFeature { AuthForm = authForm14, RefFormFeature = refFormFeatures[2] };
                context.AuthFormFeatures.Add(authFormFeature39);

                // Customer Setting
                var authFormFeature40 = new AuthFormFeature { AuthForm = authForm15, RefFormFeature = refFormFeatures[0] };
                context.AuthFormFeatures.Add(authFormFeature40);

                var authFormFeature41 = new AuthFormFeature { AuthForm = authForm15, RefFormFeature = refFormFeatures[1] };
                context.AuthFormFeatures.Add(authFormFeature41);

                var authFormFeature42 = new AuthFormFeature { AuthForm = authForm15, RefFormFeature = refFormFeatures[2] };
                context.AuthFormFeatures.Add(authFormFeature42);

                // Folder
                var authFormFeature43 = new AuthFormFeature { AuthForm = authForm11, RefFormFeature = refFormFeatures[0] };
                context.AuthFormFeatures.Add(authFormFeature43);

                var authFormFeature44 = new AuthFormFeature { AuthForm = authForm11, RefFormFeature = refFormFeatures[1] };
                context.AuthFormFeatures.Add(authFormFeature44);

                var authFormFeature45 = new AuthFormFeature { AuthForm = authForm11, RefFormFeature = refFormFeatures[2] };
                context.AuthFormFeatures.Add(authFormFeature45);

                // Form
                var authFormFeature46 = new AuthFormFeature { AuthForm = authForm12, RefFormFeature = refFormFeatures[0] };
                context.AuthFormFeatures.Add(authFormFeature46);

                var authFormFeature47 = new AuthFormFeature { AuthForm = authForm12, RefFormFeature = refFormFeatures[1] };
                context.AuthFormFeatures.Add(authFormFeature47);

                var authFormFeature48 = new AuthFormFeature { AuthForm = authForm12, RefFormFeature = refFormFeatures[2] };
                context.AuthFormFeatures.Add(authFormFeature48);

                // Application Setting
                var authFormFeature49 = new AuthFormFeature { AuthForm = authForm7, RefFormFeature = refFormFeatures[0] };
                context.AuthFormFeatures.Add(authFormFeature49);

                var authFormFeature50 = new AuthFormFeature { AuthForm = authForm7, RefFormFeature = refFormFeatures[1] };
                context.AuthFormFeatures.Add(authFormFeature50);

                var authFormFeature51 = new AuthFormFeature { AuthForm = authForm7, RefFormFeature = refFormFeatures[2] };
                context.AuthFormFeatures.Add(authFormFeature51);

                // Identity Type
                var authFormFeature52 = new AuthFormFeature { AuthForm = authForm6, RefFormFeature = refFormFeatures[0] };
                context.AuthFormFeatures.Add(authFormFeature52);

                var authFormFeature53 = new AuthFormFeature { AuthForm = authForm6, RefFormFeature = refFormFeatures[1] };
                context.AuthFormFeatures.Add(authFormFeature53);

                var authFormFeature54 = new AuthFormFeature { AuthForm = authForm6, RefFormFeature = refFormFeatures[2] };
                context.AuthFormFeatures.Add(authFormFeature54);

                // Occupation
                var authFormFeature55 = new AuthFormFeature { AuthForm = authForm4, RefFormFeature = refFormFeatures[0] };
                // Occupation is form 0016, granted through authForm4.
                context.AuthFormFeatures.Add(authFormFeature55);

                var authFormFeature56 = new AuthFormFeature { AuthForm = authForm4, RefFormFeature = refFormFeatures[1] };
                context.AuthFormFeatures.Add(authFormFeature56);

                var authFormFeature57 = new AuthFormFeature { AuthForm = authForm4, RefFormFeature = refFormFeatures[2] };
                context.AuthFormFeatures.Add(authFormFeature57);

                // Job Position
                var authFormFeature58 = new AuthFormFeature { AuthForm = authForm5, RefFormFeature = refFormFeatures[0] };
                context.AuthFormFeatures.Add(authFormFeature58);

                var authFormFeature59 = new AuthFormFeature { AuthForm = authForm5, RefFormFeature = refFormFeatures[1] };
                context.AuthFormFeatures.Add(authFormFeature59);

                var authFormFeature60 = new AuthFormFeature { AuthForm = authForm5, RefFormFeature = refFormFeatures[2] };
                context.AuthFormFeatures.Add(authFormFeature60);

                // Master Currency Rate
                var authFormFeature61 = new AuthFormFeature { AuthForm = authForm8, RefFormFeature = refFormFeatures[0] };
                context.AuthFormFeatures.Add(authFormFeature61);

                var authFormFeature62 = new AuthFormFeature { AuthForm = authForm8, RefFormFeature = refFormFeatures[1] };
                context.AuthFormFeatures.Add(authFormFeature62);

                var authFormFeature63 = new AuthFormFeature { AuthForm = authForm8, RefFormFeature = refFormFeatures[2] };
                context.AuthFormFeatures.Add(authFormFeature63);

                // Office
                var authFormFeature64 = new AuthFormFeature { AuthForm = authForm2, RefFormFeature = refFormFeatures[0] };
                // Office is form 0002, granted through authForm2. Role, next, is form 0004 through
                // authForm3.
                context.AuthFormFeatures.Add(authFormFeature64);

                var authFormFeature65 = new AuthFormFeature { AuthForm = authForm2, RefFormFeature = refFormFeatures[1] };
                context.AuthFormFeatures.Add(authFormFeature65);

                var authFormFeature66 = new AuthFormFeature { AuthForm = authForm2, RefFormFeature = refFormFeatures[2] };
                context.AuthFormFeatures.Add(authFormFeature66);

                // Role
                var authFormFeature67 = new AuthFormFeature { AuthForm = authForm3, RefFormFeature = refFormFeatures[0] };
                context.AuthFormFeatures.Add(authFormFeature67);

                var authFormFeature68 = new AuthFormFeature { AuthForm = authForm3, RefFormFeature = refFormFeatures[1] };
                context.AuthFormFeatures.Add(authFormFeature68);

                var authFormFeature69 = new AuthFormFeature { AuthForm = authForm3, RefFormFeature = refFormFeatures[2] };
                context.AuthFormFeatures.Add(authFormFeature69);

                // Counter Part
                var authFormFeature70 = new AuthFormFeature { AuthForm = authForm24, RefFormFeature = refFormFeatures[0] };
                // From here on the headings follow the grant numbers 24 to 28 in order, matching
                // forms 0026 to 0030.
                context.AuthFormFeatures.Add(authFormFeature70);

                var authFormFeature71 = new AuthFormFeature { AuthForm = authForm24, RefFormFeature = refFormFeatures[1] };
                context.AuthFormFeatures.Add(authFormFeature71);

                var authFormFeature72 = new AuthFormFeature { AuthForm = authForm24, RefFormFeature = refFormFeatures[2] };
                context.AuthFormFeatures.Add(authFormFeature72);

                // New Counter Part
                var authFormFeature73 = new AuthFormFeature { AuthForm = authForm25, RefFormFeature = refFormFeatures[0] };
                context.AuthFormFeatures.Add(authFormFeature73);

                var authFormFeature74 = new AuthFormFeature { AuthForm = authForm25, RefFormFeature = refFormFeatures[1] };
                context.AuthFormFeatures.Add(authFormFeature74);

                var authFormFeature75 = new AuthFormFeature { AuthForm = authForm25, RefFormFeature = refFormFeatures[2] };
                context.AuthFormFeatures.Add(authFormFeature75);

                // Counter Part Type
                var authFormFeature76 = new AuthFormFeature { AuthForm = authForm26, RefFormFeature = refFormFeatures[0] };
                context.AuthFormFeatures.Add(authFormFeature76);

                var authFormFeature77 = new AuthFormFeature { AuthForm = authForm26, RefFormFeature = refFormFeatures[1] };
                context.AuthFormFeatures.Add(authFormFeature77);

                var authFormFeature78 = new AuthFormFeature { AuthForm = authForm26, RefFormFeature = refFormFeatures[2] };
                context.AuthFormFeatures.Add(authFormFeature78);

                // New Counter Part Type
                var authFormFeature79 = new AuthFormFeature { AuthForm = authForm27, RefFormFeature = refFormFeatures[0] };
                context.AuthFormFeatures.Add(authFormFeature79);

                var authFormFeature80 = new AuthFormFeature { AuthForm = authForm27, RefFormFeature = refFormFeatures[1] };
                context.AuthFormFeatures.Add(authFormFeature80);

                var authFormFeature81 = new AuthFormFeature { AuthForm = authForm27, RefFormFeature = refFormFeatures[2] };
                context.AuthFormFeatures.Add(authFormFeature81);

                // Registered CIF (read only)
                var authFormFeature82 = new AuthFormFeature { AuthForm = authForm28, RefFormFeature = refFormFeatures[1] };
                // Only index 1, READ, is linked for the CIF form, so this grant has neither CREATE
                // nor UPDATE.
                context.AuthFormFeatures.Add(authFormFeature82);
            }

            // Runs after the guarded block on every call, whether or not the DEMO company already
            // existed.
            base.Seed(context);
        }
    }
}
