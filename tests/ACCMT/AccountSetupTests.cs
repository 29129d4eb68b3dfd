/*
 * Runs the account-setup services of an Accmt instance, which each test opens in a using block and
 * so disposes at the end. Codes built from Kyc.NewId keep each test's rows apart, and Kyc.Refusal
 * hands back a refusal's message for comparison. The tests move from account types, to counterpart
 * types and counterparts with their CIF number ranges, to CIF registers numbered inside a
 * counterpart's range, and on to master accounts and their sub-accounts; each step uses entities
 * that an earlier call in the same test saved.
 */
using System.Collections.Generic;
using System.Linq;
using Dalrilin.BLL;
using Dalrilin.CommBus.ACCMT.DomainModel;
using Dalrilin.Exception;
using Dalrilin.Tests.KYC;
using Xunit;

namespace Dalrilin.Tests.ACCMT
{
    /// <summary>
    /// xUnit runs the tests of one collection one after another, never in parallel with each other.
    /// </summary>
    [Collection("ACCMT")]
    public class AccountSetupTests
    {
        [Fact]
        public void An_account_type_is_refused_twice_under_one_code_and_name_and_listed()
        {
            using (var accmt = new Accmt())
            {
                string code = "T" + Kyc.NewId();
                accmt.AccountType.CreateAccType(new Account_Type { AccType_Code = code, Name = "Kas", IsActive = true });
                // The second type repeats the code, and its name differs from "Kas" only in letter
                // case; it is refused.
                Assert.Equal("Account type already exists.",
                    Kyc.Refusal(() => accmt.AccountType.CreateAccType(new Account_Type { AccType_Code = code, Name = "KAS" })));

                // A new code under the same name "Kas" is accepted on create.
                var other = new Account_Type { AccType_Code = code + "B", Name = "Kas", IsActive = true };
                accmt.AccountType.CreateAccType(other);
                // Only the object in memory takes the first type's code; the update is refused, so
                // the stored first type still answers to that code.
                other.AccType_Code = code;
                Assert.Equal("Account type already exists.", Kyc.Refusal(() => accmt.AccountType.UpdateAccountType(other)));

                // The lookup still finds the first type, because the refused update changed
                // nothing in the store.
                Assert.Equal("Kas", accmt.AccountType.GetAccTypeByCode(code).Name);
                // The keyword matches both code and code + "B", so the page reports 2 records in
                // total.
                Assert.Equal(2, accmt.AccountType.GetAccTypeList(new PagerDataRequest { Keyword = code, PageIndex = 1, PageSize = 10 }).TotalRecords);
            }
        }

        [Fact]
        public void Counterparts_keep_apart_their_names_and_CIF_number_ranges()
        {
            using (var accmt = new Accmt())
            {
                string id = Kyc.NewId();
                var type = new Counter_Part_Type { CounterPartType_Code = id, CP_Type_Name = "Type " + id };
                accmt.CounterPartType.CreateCounterPartType(type);
                // Another code under a name already used is refused.
                Assert.Equal("Counter part already exists.", Kyc.Refusal(() =>
                    accmt.CounterPartType.CreateCounterPartType(new Counter_Part_Type { CounterPartType_Code = "X", CP_Type_Name = type.CP_Type_Name })));
                // The created type has its Id filled in, which the code lookup returns.
                Assert.Equal(type.Id, accmt.CounterPartType.GetCounterPartTypeByCode(id).Id);

                var counterPart = accmt.NewCounterPart(Status_CP_Type.Customer);
                long start = counterPart.CP_CIF_ID_Start;
                // For a start of 1000 the preview reads "0001000 - 0001999": the helper's range
                // spans 1000 numbers, each side padded to seven digits.
                Assert.Equal(start.ToString("0000000") + " - " + (start + 999).ToString("0000000"), counterPart.CP_Code_Preview);
                var manual = accmt.NewCounterPart(Status_CP_Type.Customer, manual: true);
                // A manual counterpart holds a one-number range, so its preview is that single
                // padded number.
                Assert.Equal(manual.CP_CIF_ID_Start, manual.CP_CIF_ID_End);
                Assert.Equal(manual.CP_CIF_ID_Start.ToString("0000000"), manual.CP_Code_Preview);

                // A reversed range with a name already used is refused for both reasons at once.
                var clash = new Counter_Part { CP_Code = "C" + id, CP_Name = counterPart.CP_Name, CP_CIF_ID_Start = 9000000, CP_CIF_ID_End = 8000000, Counter_Part_TypeId = type.Id };
                // Both errors come in one ModelValidationCustomException, the range error first
                // and the name clash second.
                var refused = Assert.Throws<ModelValidationCustomException>(() => accmt.CounterPart.CreateCounterPart(clash));
                Assert.Equal(new[] { "Counter part CIF number range is not valid.", "Counter part already exists." },
                    refused.ValidationErrors.Select(e => e.ErrorMessage));

                // A range that starts inside another counterpart's range is refused too.
                Assert.Equal("Counter part already exists.", Kyc.Refusal(() => accmt.CounterPart.CreateCounterPart(new Counter_Part
                    { CP_Code = "D" + id, CP_Name = "Inside " + id, CP_CIF_ID_Start = start + 10, CP_CIF_ID_End = start + 20, Counter_Part_TypeId = type.Id })));

                // Widening a range over the next counterpart's first number is refused on update.
                counterPart.CP_CIF_ID_End = manual.CP_CIF_ID_Start;
                // The end now reaches the manual counterpart's start, so the two ranges share a
                // number.
                Assert.Equal("Counter part CIF number range is not valid.", Kyc.Refusal(() => accmt.CounterPart.UpdateCounterPart(counterPart)));

                var headOffice = accmt.NewCounterPart(Status_CP_Type.HO);
                // The head-office lookup returns the counterpart made with the HO status.
                Assert.Equal(headOffice.Id, accmt.CounterPart.GetHOCounterPart().Id);
                // The helper stores the status value as the code of the counterpart's type.
                Assert.Equal(Status_CP_Type.Customer, accmt.CounterPart.GetCounterPart(counterPart.Id).CounterPart_Type.CounterPartType_Code);
            }
        }

        [Fact]
        public void CIF_registers_are_numbered_within_the_counterpart_range_once_per_reference()
        {
            using (var accmt = new Accmt())
            {
                var counterPart = accmt.NewCounterPart(Status_CP_Type.Customer);
                long refId = counterPart.CP_CIF_ID_Start;
                var first = new CIF_Register { Name = "Ani", Counter_Part_Id = counterPart.Id, Ref_Id = refId };
                // This register names its counterpart by Counter_Part_Id and passes empty code and
                // type arguments.
                accmt.CIFRegister.CreateCIFReg(first, "", "");
                var second = new CIF_Register { Name = "Budi", Ref_Id = refId + 1 };
                // This register has no Counter_Part_Id and is tied to the counterpart through the
                // code and type arguments.
                accmt.CIFRegister.CreateCIFReg(second, counterPart.CP_Code, Status_CP_Type.Customer);
                // The CIF number is Ref_Id padded to seven digits; a Ref_Id of 1000 gives
                // "0001000".
                Assert.Equal(refId.ToString("0000000"), first.CIF_Number);
                Assert.Equal((refId + 1).ToString("0000000"), second.CIF_Number);

                // The same name, counterpart and reference as the first register is refused.
                Assert.Equal("CIF register already exists.", Kyc.Refusal(() =>
                    accmt.CIFRegister.CreateCIFReg(new CIF_Register { Name = "Ani", Counter_Part_Id = counterPart.Id, Ref_Id = refId }, "", "")));
                Assert.Equal(first.Id, accmt.CIFRegister.GetCustomerCIFReq(counterPart.CP_Code, refId, "Ani").Id);

                // The rename is found by reference number alone; the third argument is left empty.
                accmt.CIFRegister.Sync_CIFName(refId + 1, "Budi Santoso", "");
                // After the rename, the counterpart's list returns the later register first.
                Assert.Equal(new[] { "Budi Santoso", "Ani" },
                    accmt.CIFRegister.GetCIFRegisterAllListByCP(counterPart.CP_Code, Status_CP_Type.Customer).Select(c => c.Name));
            }
        }

        [Fact]
        public void A_master_account_is_made_once_per_CIF_currency_and_type_with_its_sub_accounts()
        {
            using (var accmt = new Accmt())
            {
                var cif = accmt.NewCif(Status_CP_Type.Customer, "Citra");
                var usd = accmt.MasterAccount.GetMasterAccountForBankNote(cif, "USD", "000", 1);
                // For a CIF number of 0001000 the preview is "0001000-001-USD-000".
                Assert.Equal(cif.CIF_Number + "-001-USD-000", usd.Account_Code_Preview);
                // A second call with the same CIF, currency and type returns the existing master
                // instead of making another.
                Assert.Equal(usd.Id, accmt.MasterAccount.GetMasterAccountForBankNote(cif, "USD", "000", 1).Id);
                Assert.False(accmt.MasterAccount.IsAccCodeAvailable(usd));
                // The bank-note master gets a sub-account type "000" with this fixed name.
                Assert.Equal("System Bank Notes Account", accmt.SubAccountType.GetSubAccTypeByCodeAcc("000", usd.Id).Name);
                Assert.False(accmt.SubAccountType.IsSubAccTypeCodeAvailable("000", usd.Id));

                // A bank account gets one sub-account for each account number, numbered on.
                var idr = accmt.MasterAccount.GetMasterAccountForBankAccounts(cif, "IDR", "000", 1, "111", 5);
                // A new account number adds sub-account "002"; the repeated "111" on the next line
                // adds none.
                accmt.MasterAccount.GetMasterAccountForBankAccounts(cif, "IDR", "000", 1, "222", 6);
                accmt.MasterAccount.GetMasterAccountForBankAccounts(cif, "IDR", "000", 1, "111", 5);
                var subAccounts = accmt.MasterAccount.GetMasterAccountIncludeRelationsById(idr.Id).SubAccountTypes;
                Assert.Equal(new[] { "000:", "001:111", "002:222" },
                    subAccounts.OrderBy(s => s.SubAccType_Code).Select(s => s.SubAccType_Code + ":" + s.AccNo));
                // The CIF now owns two masters, one in USD and one in IDR.
                Assert.Equal(2, accmt.MasterAccount.GetMasterAccountBy_CIF(cif.CIF_Number).Count);
            }
        }
    }
}
