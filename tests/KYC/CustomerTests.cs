/*
 * Covers KYC customers and their related records through the Kyc helper. This takes in
 * registration and the ID-number check, updates with a level, search and paging, employees, bank
 * accounts, view and activity logs, and the DTTOT list. Each test builds its own customer with a
 * fresh ID from Kyc.NewId. Where it needs a second request, it reopens Kyc to read back what the
 * first saved. Customers come from NewCust, which puts the ID number into the name and the home
 * phone.
 */
using System.Linq;
using Dalrilin.BLL;
using Dalrilin.CommBus.KYC.DAL;
using Dalrilin.CommBus.KYC.DomainModel;
using Xunit;

namespace Dalrilin.Tests.KYC
{
    [Collection("KYC")]
    public class CustomerTests
    {
        /// <summary>
        /// The home phone is 0812 plus the first six characters of the ID number, so idNo needs at
        /// least six characters.
        /// </summary>
        private static Cust NewCust(string idNo, string type = Cust.CUST_TYPE_PERSONAL)
        {
            return new Cust { CustType = type, CustName = "Budi " + idNo, Nickname = "Budi", IdTypeId = 1, IdNo = idNo, PhnHome = "0812" + idNo.Substring(0, 6) };
        }

        [Fact]
        public void A_customer_is_registered_unverified_and_a_second_person_with_its_ID_is_refused()
        {
            using (var kyc = new Kyc())
            {
                string idNo = Kyc.NewId();
                var cust = NewCust(idNo);
                // IsVerified is set before creating to show that creation overrides it: the
                // customer ends up unverified, while IsVerifiedTrans comes out true.
                cust.IsVerified = true;
                kyc.Cust.CreateCust(cust);

                Assert.True(cust.CustId > 0);
                Assert.False(cust.IsVerified);
                Assert.True(cust.IsVerifiedTrans);
                // A second personal customer with the same ID number is refused.
                Assert.Equal("A customer with No Identitas " + idNo + " already exists.",
                    Kyc.Refusal(() => kyc.Cust.CreateCust(NewCust(idNo))));

                // A company is not checked: it may carry the ID of its owner.
                kyc.Cust.CreateCust(NewCust(idNo, Cust.CUST_TYPE_COMPANY));
                // Counting straight from the context shows that the personal and the company
                // customer now share the ID number.
                Assert.Equal(2, kyc.Context.Custs.Count(c => c.IdNo == idNo));
                // GetCustByIDNO returns the personal customer created first.
                Assert.Equal(cust.CustId, kyc.Cust.GetCustByIDNO(idNo).CustId);
            }
        }

        [Fact]
        public void A_customer_is_updated_with_a_level_and_found_by_search_and_on_a_list_page()
        {
            string idNo = Kyc.NewId();
            long custId;
            using (var kyc = new Kyc())
            {
                var cust = NewCust(idNo);
                kyc.Cust.CreateCust(cust);
                // The id is kept so the second request can reload the customer.
                custId = cust.CustId;
                cust.Addr = "Jl. Merdeka 1";
                cust.RefCustLevelId = kyc.RefCustLevel.GetRefCustLevelByCode("GLD").RefCustLevelId;
                kyc.Cust.UpdateCust(cust);
            }
            using (var kyc = new Kyc())
            {
                var cust = kyc.Cust.GetCustById(custId);
                Assert.Equal("Jl. Merdeka 1", cust.Addr);
                // The level is checked through the context's RefCustLevel set, using the id that
                // the update stored.
                Assert.Equal("GLD", kyc.Context.RefCustLevel.Find(cust.RefCustLevelId).CustLevelCode);
                // Six characters of the ID number appear in the customer's name and home phone,
                // and the search finds it by them.
                Assert.Contains(kyc.Cust.SearchCustByName(idNo.Substring(0, 6)), c => c.CustId == custId);
                // The customer is still unverified, since creation cleared the flag and the update
                // did not set it.
                Assert.Contains(kyc.Cust.GetUnverifiedCustList(), c => c.CustId == custId);

                PagerModel page = kyc.Cust.GetCustList(new PagerDataRequest { Keyword = idNo, PageIndex = 1, PageSize = 10 });
                Assert.Equal(1, page.TotalRecords);
                // Paged data here holds Cust objects directly, so a cast reads the row.
                Assert.Equal(custId, ((Cust)page.Data[0]).CustId);
            }
        }

        [Fact]
        public void A_verified_customer_is_found_by_its_nickname()
        {
            using (var kyc = new Kyc())
            {
                string nick = "Cak " + Kyc.NewId();
                var cust = NewCust(Kyc.NewId());
                cust.Nickname = nick;
                kyc.Cust.CreateCust(cust);
                // Verification goes through UpdateCust, because CreateCust would clear the flag.
                cust.IsVerified = true;
                kyc.Cust.UpdateCust(cust);

                // Both name arguments carry the nickname. The verified customer is found with
                // false as the third argument and by the all-customers variant.
                Assert.Contains(kyc.Cust.GetCustListByNameNNick(nick, nick, false), c => c.CustId == cust.CustId);
                Assert.Contains(kyc.Cust.GetAllCustListByNameNNick(nick, nick), c => c.CustId == cust.CustId);
            }
        }

        [Fact]
        public void Employment_refuses_a_second_holder_of_an_ID_and_a_second_customer_holder()
        {
            using (var kyc = new Kyc())
            {
                var cust = NewCust(Kyc.NewId());
                kyc.Cust.CreateCust(cust);
                var director = new CustEmp { CustId = cust.CustId, Name = "Ani", IdTypeId = 1, IdNo = Kyc.NewId(), JobPosition = "DIR", IsActive = 1 };
                // One active director and one inactive holder of position CUST, which sets up the
                // two refusals below.
                var holder = new CustEmp { CustId = cust.CustId, Name = "Budi", IdTypeId = 1, IdNo = Kyc.NewId(), JobPosition = "CUST", IsActive = 0 };
                kyc.CustEmp.CreateCustEmp(director);
                kyc.CustEmp.CreateCustEmp(holder);

                var sameId = new CustEmp { CustId = cust.CustId, Name = "Citra", IdTypeId = 1, IdNo = director.IdNo };
                // Reusing the director's ID number is refused under any name. The message ends
                // with a space.
                Assert.Equal("Pelaksana Citra sudah terdaftar dengan no ID " + director.IdNo + " ",
                    Kyc.Refusal(() => kyc.CustEmp.CreateCustEmp(sameId)));
                var another = new CustEmp { CustId = cust.CustId, Name = "Dodi", IdTypeId = 1, IdNo = Kyc.NewId(), JobPosition = "CUST" };
                // A second CUST holder is refused even though the first one is inactive, while a
                // second DIR is accepted next.
                Assert.Equal("Pelaksana sudah ada dengan jabatan Customer ",
                    Kyc.Refusal(() => kyc.CustEmp.CreateCustEmp(another)));
                kyc.CustEmp.CreateCustEmp(new CustEmp { CustId = cust.CustId, Name = "Eka", IdTypeId = 1, IdNo = Kyc.NewId(), JobPosition = "DIR" });

                holder.Phone_Home = "021555";
                kyc.CustEmp.UpdateCustEmp(holder);
                // Only Ani is listed: Budi has IsActive 0, and Eka was created without IsActive
                // set.
                Assert.Equal(new[] { "Ani" }, kyc.CustEmp.GetCustEmpListByCustIdIsActive(cust.CustId).Select(e => e.Name));
            }
        }

        [Fact]
        public void Bank_accounts_refuse_the_same_account_twice_at_one_bank()
        {
            using (var kyc = new Kyc())
            {
                var cust = NewCust(Kyc.NewId());
                kyc.Cust.CreateCust(cust);
                var account = new CustBankAcc { CustId = cust.CustId, BankCode = "BCA", BankBranch = "Sudirman", AccNo = "123", AccName = "Budi", IsActive = 1 };
                kyc.CustBankAcc.CreateCustBankAcc(account);
                // The same account number at another bank, BNI, is accepted. It is inactive.
                kyc.CustBankAcc.CreateCustBankAcc(new CustBankAcc { CustId = cust.CustId, BankCode = "BNI", BankBranch = "Thamrin", AccNo = "123", IsActive = 0 });

                // The same number at the same bank, BCA, is refused even at another branch.
                var twice = new CustBankAcc { CustId = cust.CustId, BankCode = "BCA", BankBranch = "Kota", AccNo = "123" };
                Assert.Equal("Rekening bank nasabah 123 sudah pernah didaftar pada bank BCA.",
                    Kyc.Refusal(() => kyc.CustBankAcc.CreateCustBankAcc(twice)));

                account.AccName = "Budi S";
                kyc.CustBankAcc.UpdateCustBankAcc(account);
                // Both accounts are listed regardless of status, and filtering on status 1 leaves
                // only BCA.
                Assert.Equal(2, kyc.CustBankAcc.GetCustListByCustId(cust.CustId).Count);
                Assert.Equal("BCA", kyc.CustBankAcc.GetCustListByCustIdByStatus(cust.CustId, 1).Single().BankCode);
            }
        }

        [Fact]
        public void Views_and_user_activity_are_logged()
        {
            using (var kyc = new Kyc())
            {
                // A fresh office code makes the keyword search below match only this log entry.
                string office = Kyc.NewId().Substring(0, 10);
                kyc.CustViewLog.CreateCustViewLog(new CustViewLog { UserId = 7, UserFullName = "Teller Satu", UserOfficeId = 3, OfficeCode = office, CustId = 1, CustName = "Budi" });
                PagerModel page = kyc.CustViewLog.GetCustViewLogList(new PagerDataRequest { Keyword = office, PageIndex = 1, PageSize = 10 });
                Assert.Equal("Teller Satu", ((CustViewLog)page.Data.Cast<object>().Single()).UserFullName);

                string func = "Customer/Edit/" + Kyc.NewId();
                kyc.LogActivityUsers.CreateLog(new LogActivityUsers { UserId = 7, UserName = "teller1", OfficeId = 3, FormCode = "KYC01", FormName = "Customer", ControllerFunc = func, Action = "EDIT", RefId = 1 });
                // The activity log entry is read back from the context by its unique
                // ControllerFunc.
                Assert.Equal("teller1", kyc.Context.LogActivityUserses.Single(l => l.ControllerFunc == func).UserName);
            }
        }

        [Fact]
        public void The_DTTOT_list_is_kept_and_looked_up_by_ID_number()
        {
            string idNo = Kyc.NewId();
            using (var kyc = new Kyc())
            {
                var entry = new CustDTTOT { CustType = "Orang", CustName = "Fulan", IdNo = idNo, TanggalLahir = "1970" };
                kyc.CustDTTOT.CreateCust(entry);
                // Approval fields are set through UpdateCust after creation, and the second
                // request confirms they were saved.
                entry.IS_APPROVE = true;
                entry.APPROVEBY = "spv1";
                kyc.CustDTTOT.UpdateCust(entry);
            }
            using (var kyc = new Kyc())
            {
                // A fresh ID number that is not on the list gives null.
                Assert.Null(kyc.CustDTTOT.GetCustByIDNo(Kyc.NewId()));
                var found = kyc.CustDTTOT.GetCustByIDNo(idNo);
                Assert.True(found.IS_APPROVE);
                Assert.Equal("spv1", found.APPROVEBY);
            }
        }
    }
}
