/*
 * Posts ledger rows for foreign-currency remittance executions through m_ACCTransRepository: a
 * branch variant, a head-office variant, and a void that posts only the IDR pair. Each method
 * first requests a book transaction number from m_BookAccTransService, then creates a unit of
 * work. It builds Account_Transaction rows that all carry that number and commits once at the end.
 * On update, the two posting methods first post negated copies of the rows under the latest
 * non-void book number for trxcode. They then request a fresh number for the new rows. IDR
 * accounts come from GetMasterAccount, and whether tipetrx lowercases to "sell" decides the signs
 * and type codes.
 */
using Dalrilin.BLL;
using Dalrilin.CommBus.ACCMT.BLL.Interface;
using Dalrilin.CommBus.ACCMT.DAL.Interface;
using Dalrilin.CommBus.ACCMT.DomainModel;
using Dalrilin.CommBus.KYC.DomainModel;
using Dalrilin.DAL.Interface.UnitOfWork;
using Dalrilin.DomainModel;
using Dalrilin.Valas.DAL.Interface;
using Dalrilin.Valas.DomainModel;
using System;
using System.Data;
using System.Linq;

namespace Dalrilin.CommBus.ACCMT.BLL
{
    public partial class AccountTransactionService : PagingService
        , IAccountTransService
    {
        /// <summary>
        /// Branch variant. It posts an IDR pair between the two sides of ACCHPTTHO, then two
        /// foreign-currency rows: one against ACCHPTTHO's from-account and one against
        /// ACCHPTTCustPartner's to-account. Any tipetrx other than "sell" (in any letter case) is
        /// handled as a buy.
        /// </summary>
        public void RemitanceExc_BuySellValasCustPartnerCabang(Pairing_Master_Account ACCHPTTHO, Pairing_Master_Account ACCHPTTCustPartner, Pairing_Master_Account ACCHPFee, string trxcode, string custname, string partnername, string kodeoffice, string tipetrx, bool isUpdate, decimal TotalIDR)
        {
            // The same cus value is passed to both CreateNewBookTransNo calls in this method.
            var cus = Guid.NewGuid();
            var newBookTransNo = m_BookAccTransService.CreateNewBookTransNo(trxcode, cus);
            // Every Create call between here and the Commit at the end of the method belongs to
            // this unit of work.
            var unitOfWork = m_unitOfWorkFactory.Create();
            if (isUpdate)
            {
                // lasttransno is the highest AccTrans_No, in sort order, among rows whose
                // Description lacks "VOID". Reversal rows are therefore never chosen, and earlier
                // reversals are not reversed again. Example: the original is posted under N1, and
                // an update puts reversals under N2 and new rows under N3. The next update picks
                // N3 if N3 sorts highest.
                var prevTransactions = m_ACCTransRepository.GetAccTransactionsByTranCode(trxcode);
                var lasttransno = prevTransactions.Where(x => x.Description.Contains("VOID") == false)
                                        .OrderByDescending(x => x.AccTrans_No)
                                        .Select(x => x.AccTrans_No).FirstOrDefault();

                // Only the non-void rows of that latest number are kept. These are exactly the
                // rows the reversal loop negates.
                prevTransactions = prevTransactions.Where(x => x.AccTrans_No == lasttransno && x.Description.Contains("VOID") == false).ToList();
                Account_Transaction voidTrans = null;
                // Each reversal copies account, office, status, subaccount type, type code and CIF
                // numbers, and flips the amount's sign (1,500,000 becomes -1,500,000). It takes
                // the first book number and gets its own Trans_Index.
                foreach (var item in prevTransactions)
                {
                    var tran_index = Guid.NewGuid();
                    voidTrans = new Account_Transaction();
                    voidTrans.MS_Account = item.MS_Account;
                    voidTrans.MS_Account_Id = item.MS_Account_Id;
                    voidTrans.Mutation_Account = item.Mutation_Account * -1;
                    voidTrans.OfficeCode = item.OfficeCode;
                    voidTrans.RefTrans_Code = item.RefTrans_Code;
                    voidTrans.Status = item.Status;
                    voidTrans.SubAccType_Id = item.SubAccType_Id;
                    voidTrans.Trans_TypeCode = item.Trans_TypeCode;
                    voidTrans.AccTrans_No = newBookTransNo.AccTrans_No;
                    voidTrans.MS_AccountTo_Id = item.MS_AccountTo_Id;
                    voidTrans.CIFNumberFrom = item.CIFNumberFrom;
                    voidTrans.CIFNumberTo = item.CIFNumberTo;
                    voidTrans.Trans_Index = tran_index.ToString();
                    // This prefix contains "VOID", and that is what lets the filters above skip
                    // these rows on later updates.
                    voidTrans.Description = "[VOID FOR UPDATE] " + item.Description;

                    m_ACCTransRepository.Create(voidTrans);
                }
            }

            // A second number is requested so the new rows are booked under a different
            // AccTrans_No from the reversals just posted.
            if (isUpdate)
            {
                newBookTransNo = m_BookAccTransService.CreateNewBookTransNo(trxcode, cus);
            }

            var df = new Account_Transaction();
            var df2 = new Account_Transaction();

            // One description serves both IDR rows. It is formatted from custname, the
            // from-account's currency code, ACCHPTTHO.Mutation_Account_To and TotalIDR.
            var desc = tipetrx.ToLower() == "sell" ? string.Format(Common_Acc_Trans.Remitance_NewOrderSellHPIDR_Desc, custname, ACCHPTTHO.Account_Currency_From.Currency_Code, ACCHPTTHO.Mutation_Account_To, TotalIDR) : string.Format(Common_Acc_Trans.Remitance_NewOrderBuyHPIDR_Desc, custname, ACCHPTTHO.Account_Currency_From.Currency_Code, ACCHPTTHO.Mutation_Account_To, TotalIDR);
            // acc1 is resolved from the from-side Cif_Reg and acc2 from the to-side, both with
            // "IDR", "003" and "000". Only acc1's call passes 1 and custname; acc2's passes 2.
            var acc1 = GetMasterAccount(ACCHPTTHO.Account_Currency_From.Cif_Reg, "IDR", "003", "000", 1, custname);
            var acc2 = GetMasterAccount(ACCHPTTHO.Account_Currency_To.Cif_Reg, "IDR", "003", "000", 2);
            // df and df2 share this Trans_Index, which ties the two IDR rows together. The
            // foreign-currency rows below each get their own.
            var trxindex = Guid.NewGuid();

            df.MS_Account = acc1;
            df.MS_Account_Id = acc1.Id;
            df.OfficeCode = kodeoffice;
            df.AccTrans_No = newBookTransNo.AccTrans_No;
            df.RefTrans_Code = trxcode;
            df.Description = desc;
            df.MS_AccountTo_Id = acc2.Id;
            df.CIFNumberFrom = acc1.CIFNumber;
            df.CIFNumberTo = acc2.CIFNumber;
            df.Trans_Index = trxindex.ToString();
            df.RefOfficeCode = kodeoffice;

            // For sell, acc1 gets -TotalIDR and acc2 gets +TotalIDR under type 037. For buy the
            // signs swap under 035. Example: a sell with TotalIDR 15,000,000 gives df -15,000,000
            // and df2 +15,000,000, and the pair sums to zero.
            if (tipetrx.ToLower() == "sell")
            {
                df.Mutation_Account = TotalIDR * -1;
                df.Trans_TypeCode = "037";
            }
            else
            {
                df.Mutation_Account = TotalIDR;
                df.Trans_TypeCode = "035";
            }
            m_ACCTransRepository.Create(df);

            df2.MS_Account = acc2;
            df2.MS_Account_Id = acc2.Id;
            df2.OfficeCode = kodeoffice;
            df2.AccTrans_No = newBookTransNo.AccTrans_No;
            df2.RefTrans_Code = trxcode;
            df2.Description = desc;
            // df2 mirrors df: account and counter-account are swapped, and so are the CIF numbers.
            df2.MS_AccountTo_Id = acc1.Id;
            df2.CIFNumberFrom = acc2.CIFNumber;
            df2.CIFNumberTo = acc1.CIFNumber;
            df2.Trans_Index = trxindex.ToString();
            df2.RefOfficeCode = kodeoffice;
            if (tipetrx.ToLower() == "sell")
            {
                df2.Mutation_Account = TotalIDR;
                df2.Trans_TypeCode = "037";
            }
            else
            {
                df2.Mutation_Account = TotalIDR * -1;
                df2.Trans_TypeCode = "035";
            }
            m_ACCTransRepository.Create(df2);

            // The sell text takes ACCHPTTHO.Mutation_Account_To, while the buy text takes
            // Mutation_Account_From. "[UPDATE]" contains no "VOID", so a later update will pick
            // these rows up for reversal.
            var desc1 = (tipetrx.ToLower() == "sell" ? string.Format(Common_Acc_Trans.Remitance_HPTTExecValasPartnerSell2Cabang_Desc, custname, partnername, ACCHPTTHO.Account_Currency_From.Currency_Code, ACCHPTTHO.Mutation_Account_To) : string.Format(Common_Acc_Trans.Remitance_HPTTExecValasPartnerBuy2Cabang_Desc, custname, partnername, ACCHPTTHO.Account_Currency_From.Currency_Code, ACCHPTTHO.Mutation_Account_From));
            desc1 = isUpdate ? "[UPDATE] " + desc1 : desc1;
            var trxindex1 = Guid.NewGuid();
            // df3 books ACCHPTTHO.Mutation_Account_From unchanged against the from-account. It
            // references ACCHPTTHO.ref_transno rather than trxcode, under type 048 for sell and
            // 047 otherwise.
            var df3 = new Account_Transaction()
            {
                AccTrans_No = newBookTransNo.AccTrans_No,
                MS_Account = ACCHPTTHO.Account_Currency_From,
                RefTrans_Code = ACCHPTTHO.ref_transno,
                Mutation_Account = ACCHPTTHO.Mutation_Account_From,
                Description = desc1,
                OfficeCode = kodeoffice,
                Trans_TypeCode = (tipetrx.ToLower() == "sell" ? "048" : "047"),
                MS_AccountTo_Id = ACCHPTTHO.Account_Currency_To.Id,
                CIFNumberFrom = ACCHPTTHO.Account_Currency_From.CIFNumber,
                CIFNumberTo = ACCHPTTHO.Account_Currency_To.CIFNumber,
                Trans_Index = trxindex1.ToString(),
                RefOfficeCode = kodeoffice,
            };
            m_ACCTransRepository.Create(df3);

            // desc2 uses the same format and the same ACCHPTTHO values as desc1.
            var desc2 = (tipetrx.ToLower() == "sell" ? string.Format(Common_Acc_Trans.Remitance_HPTTExecValasPartnerSell2Cabang_Desc, custname, partnername, ACCHPTTHO.Account_Currency_From.Currency_Code, ACCHPTTHO.Mutation_Account_To) : string.Format(Common_Acc_Trans.Remitance_HPTTExecValasPartnerBuy2Cabang_Desc, custname, partnername, ACCHPTTHO.Account_Currency_From.Currency_Code, ACCHPTTHO.Mutation_Account_From));
            desc2 = isUpdate ? "[UPDATE] " + desc2 : desc2;
            var trxindex2 = Guid.NewGuid();
            // df4 books ACCHPTTCustPartner.Mutation_Account_To against that pairing's to-account.
            // Its from and to are the reverse of df3's, so CIFNumberFrom is the to-account's CIF.
            var df4 = new Account_Transaction()
            {
                AccTrans_No = newBookTransNo.AccTrans_No,
                MS_Account = ACCHPTTCustPartner.Account_Currency_To,
                RefTrans_Code = ACCHPTTCustPartner.ref_transno,
                Mutation_Account = ACCHPTTCustPartner.Mutation_Account_To,
                Description = desc2,
                OfficeCode = kodeoffice,
                Trans_TypeCode = (tipetrx.ToLower() == "sell" ? "048" : "047"),
                MS_AccountTo_Id = ACCHPTTCustPartner.Account_Currency_From.Id,
                CIFNumberFrom = ACCHPTTCustPartner.Account_Currency_To.CIFNumber,
                CIFNumberTo = ACCHPTTCustPartner.Account_Currency_From.CIFNumber,
                Trans_Index = trxindex2.ToString(),
                RefOfficeCode = kodeoffice
            };
            m_ACCTransRepository.Create(df4);

            // The fee text formats ACCHPFee.Mutation_Account_To and ACCHPFee.ref_transno, and
            // update calls get the "[UPDATE]" prefix.
            var desc3 = (tipetrx.ToLower() == "sell" ? string.Format(Common_Acc_Trans.Remitance_ExecValasPartnerSellFee_Desc, ACCHPFee.Mutation_Account_To, ACCHPFee.ref_transno) : string.Format(Common_Acc_Trans.Remitance_ExecValasPartnerBuyFee_Desc, ACCHPFee.Mutation_Account_To, ACCHPFee.ref_transno));
            desc3 = isUpdate ? "[UPDATE] " + desc3 : desc3;
            var trxindex3 = Guid.NewGuid();

            // Commit is reached only after every row has been created. An exception from a Create
            // or GetMasterAccount call before this point skips it.
            unitOfWork.Commit();
        }

        /// <summary>
        /// Head-office variant. Reversal and IDR pair follow the branch logic, with these
        /// differences: both GetMasterAccount calls pass 2, custname is overwritten with the
        /// Cif_Reg names, and only one foreign-currency row, from ACCHPTTHO, is posted.
        /// </summary>
        public void RemitanceExc_BuySellValasCustPartnerHO(Pairing_Master_Account ACCHPTTHO, Pairing_Master_Account ACCHPTTCustPartner, Pairing_Master_Account ACCHPFee, string trxcode, string custname, string partnername, string kodeoffice, string tipetrx, bool isUpdate, decimal TotalIDR)
        {
            var cus = Guid.NewGuid();
            var newBookTransNo = m_BookAccTransService.CreateNewBookTransNo(trxcode, cus);
            var unitOfWork = m_unitOfWorkFactory.Create();
            if (isUpdate)
            {
                var prevTransactions = m_ACCTransRepository.GetAccTransactionsByTranCode(trxcode);
                var lasttransno = prevTransactions.Where(x => x.Description.Contains("VOID") == false)
                                        .OrderByDescending(x => x.AccTrans_No)
                                        .Select(x => x.AccTrans_No).FirstOrDefault();

                prevTransactions = prevTransactions.Where(x => x.AccTrans_No == lasttransno && x.Description.Contains("VOID") == false).ToList();
                Account_Transaction voidTrans = null;
                foreach (var item in prevTransactions)
                {
                    var tran_index = Guid.NewGuid();
                    voidTrans = new Account_Transaction();
                    voidTrans.MS_Account = item.MS_Account;
                    voidTrans.MS_Account_Id = item.MS_Account_Id;
                    voidTrans.Mutation_Account = item.Mutation_Account * -1;
                    voidTrans.OfficeCode = item.OfficeCode;
                    voidTrans.RefTrans_Code = item.RefTrans_Code;
                    voidTrans.Status = item.Status;
                    voidTrans.SubAccType_Id = item.SubAccType_Id;
                    voidTrans.Trans_TypeCode = item.Trans_TypeCode;
                    voidTrans.AccTrans_No = newBookTransNo.AccTrans_No;
                    voidTrans.MS_AccountTo_Id = item.MS_AccountTo_Id;
                    voidTrans.CIFNumberFrom = item.CIFNumberFrom;
                    voidTrans.CIFNumberTo = item.CIFNumberTo;
                    voidTrans.Trans_Index = tran_index.ToString();
                    voidTrans.Description = "[VOID FOR UPDATE] " + item.Description;

                    m_ACCTransRepository.Create(voidTrans);
                }
            }

            if (isUpdate)
            {
                newBookTransNo = m_BookAccTransService.CreateNewBookTransNo(trxcode, cus);
            }

            var df = new Account_Transaction();
            var df2 = new Account_Transaction();
            // custname now holds the to-side Cif_Reg name. It feeds df's description and the
            // custname argument of the acc1 lookup.
            custname = ACCHPTTHO.Account_Currency_To.Cif_Reg.Name;
            var desc = tipetrx.ToLower() == "sell" ? string.Format(Common_Acc_Trans.Remitance_NewOrderSellHPIDR_Desc, custname, ACCHPTTHO.Account_Currency_From.Currency_Code, ACCHPTTHO.Mutation_Account_To, TotalIDR) : string.Format(Common_Acc_Trans.Remitance_NewOrderBuyHPIDR_Desc, custname, ACCHPTTHO.Account_Currency_From.Currency_Code, ACCHPTTHO.Mutation_Account_To, TotalIDR);
            // Unlike the branch variant, acc1 is looked up with 2 rather than 1.
            var acc1 = GetMasterAccount(ACCHPTTHO.Account_Currency_From.Cif_Reg, "IDR", "003", "000", 2, custname);
            var acc2 = GetMasterAccount(ACCHPTTHO.Account_Currency_To.Cif_Reg, "IDR", "003", "000", 2);
            var trxindex = Guid.NewGuid();

            df.MS_Account = acc1;
            df.MS_Account_Id = acc1.Id;
            df.OfficeCode = kodeoffice;
            df.AccTrans_No = newBookTransNo.AccTrans_No;
            df.RefTrans_Code = trxcode;
            df.Description = desc;
            df.MS_AccountTo_Id = acc2.Id;
            df.CIFNumberFrom = acc1.CIFNumber;
            df.CIFNumberTo = acc2.CIFNumber;
            df.Trans_Index = trxindex.ToString();
            df.RefOfficeCode = kodeoffice;

            // The sign rule matches the branch variant: for sell, acc1 gets -TotalIDR under 037;
            // otherwise acc1 gets +TotalIDR under 035.
            if (tipetrx.ToLower() == "sell")
            {
                df.Mutation_Account = TotalIDR * -1;
                df.Trans_TypeCode = "037";
            }
            else
            {
                df.Mutation_Account = TotalIDR;
                df.Trans_TypeCode = "035";
            }
            m_ACCTransRepository.Create(df);

            // custname switches to the from-side Cif_Reg name, so df2's description names the
            // other party. It keeps this value for the buy text of desc1.
            custname = ACCHPTTHO.Account_Currency_From.Cif_Reg.Name;
            desc = tipetrx.ToLower() == "sell" ? string.Format(Common_Acc_Trans.Remitance_NewOrderSellHPIDR_Desc, custname, ACCHPTTHO.Account_Currency_From.Currency_Code, ACCHPTTHO.Mutation_Account_To, TotalIDR) : string.Format(Common_Acc_Trans.Remitance_NewOrderBuyHPIDR_Desc, custname, ACCHPTTHO.Account_Currency_From.Currency_Code, ACCHPTTHO.Mutation_Account_To, TotalIDR);

            df2.MS_Account = acc2;
            df2.MS_Account_Id = acc2.Id;
            df2.OfficeCode = kodeoffice;
            df2.AccTrans_No = newBookTransNo.AccTrans_No;
            df2.RefTrans_Code = trxcode;
            df2.Description = desc;
            df2.MS_AccountTo_Id = acc1.Id;
            df2.CIFNumberFrom = acc2.CIFNumber;
            df2.CIFNumberTo = acc1.CIFNumber;
            // df2 reuses df's Trans_Index, as in the branch variant.
            df2.Trans_Index = trxindex.ToString();
            df2.RefOfficeCode = kodeoffice;
            if (tipetrx.ToLower() == "sell")
            {
                df2.Mutation_Account = TotalIDR;
                df2.Trans_TypeCode = "037";
            }
            else
            {
                df2.Mutation_Account = TotalIDR * -1;
                df2.Trans_TypeCode = "035";
            }
            m_ACCTransRepository.Create(df2);

            // For sell, the description is assembled as literal text from the from-side Cif_Reg
            // name and currency code. For buy, it uses Remitance_HPTTExecValasPartnerBuy_Desc, not
            // the branch format.
            var desc1 = (tipetrx.ToLower() == "sell" ? "HUTANG PIUTANG TT " + ACCHPTTHO.Account_Currency_From.Cif_Reg.Name + " Valas " + ACCHPTTHO.Account_Currency_From.Currency_Code : string.Format(Common_Acc_Trans.Remitance_HPTTExecValasPartnerBuy_Desc, custname, partnername, ACCHPTTHO.Account_Currency_From.Currency_Code, ACCHPTTHO.Mutation_Account_From));
            desc1 = isUpdate ? "[UPDATE] " + desc1 : desc1;
            var trxindex1 = Guid.NewGuid();
            // This row's amount, reference and type code follow df3 in the branch variant:
            // Mutation_Account_From as is, ref_transno, and 048 or 047.
            var df3 = new Account_Transaction()
            {
                AccTrans_No = newBookTransNo.AccTrans_No,
                MS_Account = ACCHPTTHO.Account_Currency_From,
                RefTrans_Code = ACCHPTTHO.ref_transno,
                Mutation_Account = ACCHPTTHO.Mutation_Account_From,
                Description = desc1,
                OfficeCode = kodeoffice,
                Trans_TypeCode = (tipetrx.ToLower() == "sell" ? "048" : "047"),
                MS_AccountTo_Id = ACCHPTTHO.Account_Currency_To.Id,
                CIFNumberFrom = ACCHPTTHO.Account_Currency_From.CIFNumber,
                CIFNumberTo = ACCHPTTHO.Account_Currency_To.CIFNumber,
                Trans_Index = trxindex1.ToString(),
                RefOfficeCode = kodeoffice,
            };
            m_ACCTransRepository.Create(df3);
            // All rows of this call, including any reversals, are committed here together.
            unitOfWork.Commit();
        }

        /// <summary>
        /// Posts only an IDR pair under one new book number. It does not read earlier rows, take an
        /// isUpdate flag or post foreign-currency rows, and custname is used as passed.
        /// </summary>
        public void VoidRemitanceExc_BuySellValasCustPartnerHO(Pairing_Master_Account ACCHPTTHO, string trxcode, string custname, string partnername, string kodeoffice, string tipetrx, decimal TotalIDR)
        {
            var cus = Guid.NewGuid();
            var newBookTransNo = m_BookAccTransService.CreateNewBookTransNo(trxcode, cus);
            var unitOfWork = m_unitOfWorkFactory.Create();
            var df = new Account_Transaction();
            var df2 = new Account_Transaction();

            // Both branches format Remitance_VoidHPIDR_Desc with the same arguments, so tipetrx
            // does not change the text.
            var desc = tipetrx.ToLower() == "sell" ? string.Format(Common_Acc_Trans.Remitance_VoidHPIDR_Desc, custname, ACCHPTTHO.Account_Currency_From.Currency_Code, ACCHPTTHO.Mutation_Account_To, TotalIDR) : string.Format(Common_Acc_Trans.Remitance_VoidHPIDR_Desc, custname, ACCHPTTHO.Account_Currency_From.Currency_Code, ACCHPTTHO.Mutation_Account_To, TotalIDR);
            // Both lookups pass 2, matching the head-office variant, so the pair lands on the same
            // kind of IDR accounts.
            var acc1 = GetMasterAccount(ACCHPTTHO.Account_Currency_From.Cif_Reg, "IDR", "003", "000", 2, custname);
            var acc2 = GetMasterAccount(ACCHPTTHO.Account_Currency_To.Cif_Reg, "IDR", "003", "000", 2);
            var trxindex = Guid.NewGuid();

            df.MS_Account = acc1;
            df.MS_Account_Id = acc1.Id;
            df.OfficeCode = kodeoffice;
            df.AccTrans_No = newBookTransNo.AccTrans_No;
            df.RefTrans_Code = trxcode;
            df.Description = desc;
            df.MS_AccountTo_Id = acc2.Id;
            df.CIFNumberFrom = acc1.CIFNumber;
            df.CIFNumberTo = acc2.CIFNumber;
            df.Trans_Index = trxindex.ToString();
            df.RefOfficeCode = kodeoffice;

            // Signs and type codes follow the posting methods: for sell, acc1 gets -TotalIDR and
            // acc2 gets +TotalIDR under 037; otherwise the reverse under 035.
            if (tipetrx.ToLower() == "sell")
            {
                df.Mutation_Account = TotalIDR * -1;
                df.Trans_TypeCode = "037";
            }
            else
            {
                df.Mutation_Account = TotalIDR;
                df.Trans_TypeCode = "035";
            }
            m_ACCTransRepository.Create(df);

            df2.MS_Account = acc2;
            df2.MS_Account_Id = acc2.Id;
            df2.OfficeCode = kodeoffice;
            df2.AccTrans_No = newBookTransNo.AccTrans_No;
            df2.RefTrans_Code = trxcode;
            df2.Description = desc;
            df2.MS_AccountTo_Id = acc1.Id;
            df2.CIFNumberFrom = acc2.CIFNumber;
            df2.CIFNumberTo = acc1.CIFNumber;
            df2.Trans_Index = trxindex.ToString();
            df2.RefOfficeCode = kodeoffice;
            if (tipetrx.ToLower() == "sell")
            {
                df2.Mutation_Account = TotalIDR;
                df2.Trans_TypeCode = "037";
            }
            else
            {
                df2.Mutation_Account = TotalIDR * -1;
                df2.Trans_TypeCode = "035";
            }
            m_ACCTransRepository.Create(df2);

            // Both void rows are committed together.
            unitOfWork.Commit();
        }
    }
}
