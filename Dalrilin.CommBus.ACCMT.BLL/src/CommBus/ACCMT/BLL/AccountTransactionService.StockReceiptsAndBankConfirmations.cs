/*
 * Writes paired account transaction records for stock receipts, stock sends, BC and OV operations,
 * and office bank-note drops. Every method books one transaction number through
 * m_BookAccTransService, opens a unit of work from m_unitOfWorkFactory, creates its records
 * through m_ACCTransRepository with that AccTrans_No on each, and ends with Commit on the unit of
 * work. Records come in pairs that share one Trans_Index GUID. One record of a pair posts the "To"
 * account with its mutation, and the other posts the "From" account, with account ids and CIF
 * numbers swapped. Only the bank-note drop also adjusts stored balances, through
 * m_MasterAccRepository and m_SubAccTypeRepository.
 */
using Dalrilin.BLL;
using Dalrilin.CommBus.ACCMT.BLL.Interface;
using Dalrilin.CommBus.ACCMT.DAL.Interface;
using Dalrilin.CommBus.ACCMT.DomainModel;
using Dalrilin.DAL.Interface.UnitOfWork;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Dalrilin.CommBus.ACCMT.BLL
{
    public partial class AccountTransactionService : PagingService, IAccountTransService
    {
        #region public method

        /// <summary>
        /// Records a stock receipt. It writes one pair of type "060" per AccBN entry, then one IDR
        /// pair built from the first AccIdr entry, all under the same booked AccTrans_No. AccIdr
        /// must contain at least one element because FirstOrDefault() is dereferenced directly, and
        /// later elements are ignored. An empty AccBN still books a number and writes the IDR pair.
        /// </summary>
        public void Trans_Stock(List<Pairing_Master_Account> AccBN, List<Pairing_Master_Account> AccIdr, string namaoffice, string namacust, string trxcode, string kodeOffice)
        {
            // Holds the company name of the latest AccBN item and is reused for the IDR pair after
            // the loop. With an empty AccBN that pair gets an empty CompanyName; with several
            // items it gets the last item's name.
            string name = "";
            var tmp_guid = Guid.NewGuid();
            // The booking GUID is used only for this call. tmp_guid is overwritten before any
            // record is built, so in this method no Trans_Index equals it.
            Book_AccTrans_No bkAccTransNo = m_BookAccTransService.CreateNewBookTransNo(trxcode, tmp_guid);

            // Created after the booking call, so the number already exists before this unit of
            // work does; Commit on it is the method's last step.
            IUnitOfWork _valasUOW = m_unitOfWorkFactory.Create();
            string _tmpDesc = "";
            foreach (var item in AccBN)
            {
                // Rebuilt for each item from that item's From currency code and the customer name.
                // After the loop it is replaced by the IDR text, so the per-item text never
                // reaches the IDR pair.
                _tmpDesc = String.Format(Common_Acc_Trans.TrxStockReceive, item.Account_Currency_From.Currency_Code, namacust);
                // A fresh GUID per item ties this item's two records together through Trans_Index
                // and keeps them apart from other items' pairs. For example, three AccBN items
                // give three Trans_Index values, each used exactly twice.
                tmp_guid = Guid.NewGuid();

                // Only an exact empty string falls back to the default name. A null companyName is
                // not equal to "" and is passed through as null.
                name = item.companyName == "" ? "KESTREL" :  item.companyName;

                // First record of the pair: it is posted against the To account with
                // Mutation_Account_To and status Release, while MS_AccountTo_Id and the CIF
                // numbers point back to the From side.
                Account_Transaction fromCR = new Account_Transaction
                {
                    AccTrans_No = bkAccTransNo.AccTrans_No,
                    MS_Account = item.Account_Currency_To,
                    RefTrans_Code = trxcode,
                    Mutation_Account = item.Mutation_Account_To,
                    Description = _tmpDesc,
                    Status = (int)Acc_Trans_Status.Release,
                    OfficeCode = kodeOffice,
                    Trans_TypeCode = "060",
                    MS_AccountTo_Id = item.Account_Currency_From.Id,
                    CIFNumberFrom = item.Account_Currency_To.CIFNumber,
                    CIFNumberTo = item.Account_Currency_From.CIFNumber,
                    Trans_Index = tmp_guid.ToString(),
                    CompanyName = name,
                    RefOfficeCode = kodeOffice,
                };
                m_ACCTransRepository.Create(fromCR);

                // Counterpart of the record above: it is posted against the From account with
                // Mutation_Account_From and status Cancel, points at the To account, and has the
                // same Trans_Index so the pair can be matched.
                Account_Transaction to = new Account_Transaction {
                    AccTrans_No = bkAccTransNo.AccTrans_No,
                    MS_Account = item.Account_Currency_From,
                    RefTrans_Code = trxcode,
                    Mutation_Account = item.Mutation_Account_From,
                    Description = _tmpDesc,
                    Status = (int) Acc_Trans_Status.Cancel,
                    OfficeCode = kodeOffice,
                    Trans_TypeCode = "060",
                    MS_AccountTo_Id = item.Account_Currency_To.Id,
                    CIFNumberFrom = item.Account_Currency_From.CIFNumber,
                    CIFNumberTo = item.Account_Currency_To.CIFNumber,
                    Trans_Index = tmp_guid.ToString(),
                    CompanyName = name,
                    RefOfficeCode = kodeOffice
                }; 

                m_ACCTransRepository.Create(to);
            }

            // New GUID shared only by the two IDR records below, separate from every per-item
            // pair.
            tmp_guid = Guid.NewGuid();

            // The IDR description is built from the office and customer names; no currency code
            // goes into it.
            _tmpDesc = String.Format(Common_Acc_Trans.WeBuyHPIDR_Desc, namaoffice, namacust);
            // Both IDR records read only the first AccIdr element, and neither assigns a Status,
            // unlike the per-item records above.
            Account_Transaction cr = new Account_Transaction
            {
                AccTrans_No = bkAccTransNo.AccTrans_No,
                MS_Account = AccIdr.FirstOrDefault().Account_Currency_From,
                RefTrans_Code = trxcode,
                Mutation_Account = AccIdr.FirstOrDefault().Mutation_Account_From,
                Description = _tmpDesc,
                RefOfficeCode = kodeOffice,
                Trans_TypeCode = "060",
                MS_AccountTo_Id = AccIdr.FirstOrDefault().Account_Currency_From.Id,
                CIFNumberFrom = AccIdr.FirstOrDefault().Account_Currency_To.CIFNumber,
                CIFNumberTo = AccIdr.FirstOrDefault().Account_Currency_From.CIFNumber,
                Trans_Index = tmp_guid.ToString(),
                CompanyName = name,
                OfficeCode = kodeOffice
            };
            m_ACCTransRepository.Create(cr);

            // Counterpart on the IDR To account with Mutation_Account_To, sharing Trans_Index with
            // the record above.
            Account_Transaction dt = new Account_Transaction
            {
                AccTrans_No = bkAccTransNo.AccTrans_No,
                MS_Account = AccIdr.FirstOrDefault().Account_Currency_To,
                RefTrans_Code = trxcode,
                Mutation_Account = AccIdr.FirstOrDefault().Mutation_Account_To,
                Description = _tmpDesc,
                RefOfficeCode = kodeOffice,
                MS_AccountTo_Id = AccIdr.FirstOrDefault().Account_Currency_To.Id,
                CIFNumberFrom = AccIdr.FirstOrDefault().Account_Currency_From.CIFNumber,
                CIFNumberTo = AccIdr.FirstOrDefault().Account_Currency_To.CIFNumber,
                Trans_Index = tmp_guid.ToString(),
                CompanyName = name,
                Trans_TypeCode = "060",
                OfficeCode = kodeOffice
            };
            m_ACCTransRepository.Create(dt);

            // Called once, after every Create of this method, covering both the per-item and the
            // IDR records.
            _valasUOW.Commit();
        }

        /// <summary>
        /// Same shape as Trans_Stock but for stock sent: type "061", TrxStockSent per item and
        /// WeSellHPIDR_Desc for the IDR pair. AccIdr again needs at least one element, and the
        /// per-item records here set no Status.
        /// </summary>
        public void Trans_Stock_Sent(List<Pairing_Master_Account> AccBN, List<Pairing_Master_Account> AccIdr, string namaoffice, string namacust, string trxcode, string kodeOffice)
        {
            string name = "";
            var tmp_guid = Guid.NewGuid();
            // tmp_guid is never reassigned later in this method, so the IDR pair below reuses this
            // booking GUID as its Trans_Index.
            Book_AccTrans_No bkAccTransNo = m_BookAccTransService.CreateNewBookTransNo(trxcode, tmp_guid);

            IUnitOfWork _valasUOW = m_unitOfWorkFactory.Create();
            string _tmpDesc = "";
            foreach (var item in AccBN)
            {
                _tmpDesc = String.Format(Common_Acc_Trans.TrxStockSent, item.Account_Currency_From.Currency_Code, namacust);
                // A local GUID per item leaves tmp_guid holding the booking value for the IDR
                // pair.
                var item_guid = Guid.NewGuid();

                name = item.companyName == "" ? "KESTREL" : item.companyName;

                Account_Transaction fromCR = new Account_Transaction
                {
                    AccTrans_No = bkAccTransNo.AccTrans_No,
                    MS_Account = item.Account_Currency_To,
                    RefTrans_Code = trxcode,
                    Mutation_Account = item.Mutation_Account_To,
                    Description = _tmpDesc,
                    OfficeCode = kodeOffice,
                    Trans_TypeCode = "061",
                    MS_AccountTo_Id = item.Account_Currency_From.Id,
                    CIFNumberFrom = item.Account_Currency_To.CIFNumber,
                    CIFNumberTo = item.Account_Currency_From.CIFNumber,
                    Trans_Index = item_guid.ToString(),
                    CompanyName = name,
                    RefOfficeCode = kodeOffice
                };
                m_ACCTransRepository.Create(fromCR);

                Account_Transaction to = new Account_Transaction
                {
                    AccTrans_No = bkAccTransNo.AccTrans_No,
                    MS_Account = item.Account_Currency_From,
                    RefTrans_Code = trxcode,
                    Mutation_Account = item.Mutation_Account_From,
                    Description = _tmpDesc,
                    OfficeCode = kodeOffice,
                    Trans_TypeCode = "061",
                    MS_AccountTo_Id = item.Account_Currency_To.Id,
                    CIFNumberFrom = item.Account_Currency_From.CIFNumber,
                    CIFNumberTo = item.Account_Currency_To.CIFNumber,
                    Trans_Index = item_guid.ToString(),
                    CompanyName = name,
                    RefOfficeCode = kodeOffice
                };

                m_ACCTransRepository.Create(to);
            }

            // As in Trans_Stock, name here is the last AccBN item's name, or empty when AccBN is
            // empty.
            _tmpDesc = String.Format(Common_Acc_Trans.WeSellHPIDR_Desc, namaoffice, namacust);
            // Trans_Index is the GUID passed when booking the number, and both IDR records carry
            // it.
            Account_Transaction cr = new Account_Transaction
            {
                AccTrans_No = bkAccTransNo.AccTrans_No,
                MS_Account = AccIdr.FirstOrDefault().Account_Currency_From,
                RefTrans_Code = trxcode,
                Mutation_Account = AccIdr.FirstOrDefault().Mutation_Account_From,
                Description = _tmpDesc,
                RefOfficeCode = kodeOffice,
                MS_AccountTo_Id = AccIdr.FirstOrDefault().Account_Currency_From.Id,
                CIFNumberFrom = AccIdr.FirstOrDefault().Account_Currency_To.CIFNumber,
                CIFNumberTo = AccIdr.FirstOrDefault().Account_Currency_From.CIFNumber,
                Trans_Index = tmp_guid.ToString(),
                CompanyName = name,
                Trans_TypeCode = "061",
                OfficeCode = kodeOffice
            };
            m_ACCTransRepository.Create(cr);

            Account_Transaction dt = new Account_Transaction
            {
                AccTrans_No = bkAccTransNo.AccTrans_No,
                MS_Account = AccIdr.FirstOrDefault().Account_Currency_To,
                RefTrans_Code = trxcode,
                Mutation_Account = AccIdr.FirstOrDefault().Mutation_Account_To,
                Description = _tmpDesc,
                RefOfficeCode = kodeOffice,
                MS_AccountTo_Id = AccIdr.FirstOrDefault().Account_Currency_To.Id,
                CIFNumberFrom = AccIdr.FirstOrDefault().Account_Currency_From.CIFNumber,
                CIFNumberTo = AccIdr.FirstOrDefault().Account_Currency_To.CIFNumber,
                Trans_Index = tmp_guid.ToString(),
                CompanyName = name,
                Trans_TypeCode = "061",
                OfficeCode = kodeOffice
            };
            m_ACCTransRepository.Create(dt);

            // Single commit after all per-item and IDR records have been created.
            _valasUOW.Commit();
        }

        /// <summary>
        /// Writes only per-item pairs of type "066", with no IDR leg, which is why there is no
        /// AccIdr parameter. A desc other than "" replaces the formatted description on every pair.
        /// </summary>
        public void Trans_OV_BC_EXE(List<Pairing_Master_Account> AccBN, string namaoffice, string namacust, string trxcode, string kodeOffice, string desc = "")
        {
            string name = "";
            var tmp_guid = Guid.NewGuid();
            Book_AccTrans_No bkAccTransNo = m_BookAccTransService.CreateNewBookTransNo(trxcode, tmp_guid);

            IUnitOfWork _valasUOW = m_unitOfWorkFactory.Create();
            string _tmpDesc = "";
            foreach (var item in AccBN)
            {
                // desc is only compared with "". The default "" gives the TrxBCExecution text
                // built from each item's currency, while a null desc is not equal to "" and ends
                // up as a null Description.
                _tmpDesc = desc != "" ? desc : String.Format(Common_Acc_Trans.TrxBCExecution, item.Account_Currency_From.Currency_Code, namacust);
                tmp_guid = Guid.NewGuid();

                name = item.companyName == "" ? "KESTREL" : item.companyName;

                Account_Transaction fromCR = new Account_Transaction
                {
                    AccTrans_No = bkAccTransNo.AccTrans_No,
                    MS_Account = item.Account_Currency_To,
                    RefTrans_Code = trxcode,
                    Mutation_Account = item.Mutation_Account_To,
                    Description = _tmpDesc,
                    OfficeCode = kodeOffice,
                    Trans_TypeCode = "066",
                    MS_AccountTo_Id = item.Account_Currency_From.Id,
                    CIFNumberFrom = item.Account_Currency_To.CIFNumber,
                    CIFNumberTo = item.Account_Currency_From.CIFNumber,
                    Trans_Index = tmp_guid.ToString(),
                    CompanyName = name,
                    RefOfficeCode = kodeOffice
                };
                m_ACCTransRepository.Create(fromCR);

                Account_Transaction to = new Account_Transaction
                {
                    AccTrans_No = bkAccTransNo.AccTrans_No,
                    MS_Account = item.Account_Currency_From,
                    RefTrans_Code = trxcode,
                    Mutation_Account = item.Mutation_Account_From,
                    Description = _tmpDesc,
                    OfficeCode = kodeOffice,
                    Trans_TypeCode = "066",
                    MS_AccountTo_Id = item.Account_Currency_To.Id,
                    CIFNumberFrom = item.Account_Currency_From.CIFNumber,
                    CIFNumberTo = item.Account_Currency_To.CIFNumber,
                    Trans_Index = tmp_guid.ToString(),
                    CompanyName = name,
                    RefOfficeCode = kodeOffice
                };

                m_ACCTransRepository.Create(to);
            }

            // With an empty AccBN no records are written, although a number has already been
            // booked.
            _valasUOW.Commit();
        }

        /// <summary>
        /// Drops bank notes into an office in three steps. It writes one pair on the bank-note
        /// accounts with explicit Debet and Kredit statuses, then a second pair on the
        /// HutangPiutangMsAcc accounts only for non-IDR currencies. Finally it lowers the From
        /// account's system balance and its system sub-account balance by Mutation_Account_From.
        /// Every record gets type "016" when hasHO is true and "003" otherwise. HutangPiutangMsAcc
        /// is read only inside the non-IDR branch.
        /// </summary>
        public void Trans_OfficeDroppingBankNotes(Pairing_Master_Account BankNotesMsAcc, Pairing_Master_Account HutangPiutangMsAcc, string _transcode, string kodeOffice, bool hasHO)
        {
            #region Common_Acc_Trans

            var tmp_guid = Guid.NewGuid();
            // The booking GUID is replaced before the first record, so no Trans_Index in this
            // method equals it.
            Book_AccTrans_No bkAccTransNo = m_BookAccTransService.CreateNewBookTransNo(_transcode, tmp_guid);
            #endregion

            IUnitOfWork _valasUOW = m_unitOfWorkFactory.Create();

            // Built from the Cif_Reg names of both bank-note accounts, From first. The same text
            // goes on every record of this drop, and CompanyName is not set on any of them.
            string _tmpDesc = String.Format(Common_Acc_Trans.OfficeDropBN_Desc, BankNotesMsAcc.Account_Currency_From.Cif_Reg.Name, BankNotesMsAcc.Account_Currency_To.Cif_Reg.Name);

            //Untuk Debet (Tambah Bank Notes di Office)
            tmp_guid = Guid.NewGuid();
            // Posts the From account's mutation with status Debet and points at the To account.
            // Its counterpart below swaps both sides, has status Kredit and shares this
            // Trans_Index.
            Account_Transaction cr = new Account_Transaction
            {
                AccTrans_No = bkAccTransNo.AccTrans_No,
                MS_Account = BankNotesMsAcc.Account_Currency_From,
                RefTrans_Code = _transcode,
                Mutation_Account = BankNotesMsAcc.Mutation_Account_From,
                Description = _tmpDesc,
                Status = (int)Acc_Trans_Status.Debet,
                OfficeCode = kodeOffice,
                Trans_TypeCode = hasHO ? "016" : "003",
                MS_AccountTo_Id = BankNotesMsAcc.Account_Currency_To.Id,
                CIFNumberFrom = BankNotesMsAcc.Account_Currency_From.CIFNumber,
                CIFNumberTo = BankNotesMsAcc.Account_Currency_To.CIFNumber,
                Trans_Index = tmp_guid.ToString(),
                RefOfficeCode = kodeOffice
            };
            m_ACCTransRepository.Create(cr);

            //Untuk Kredit (Berkurang Saldo Bank Notes di Challenger / Berkurang Piutang LK di Office)
            Account_Transaction dt = new Account_Transaction
            {
                AccTrans_No = bkAccTransNo.AccTrans_No,
                MS_Account = BankNotesMsAcc.Account_Currency_To,
                RefTrans_Code = _transcode,
                Mutation_Account = BankNotesMsAcc.Mutation_Account_To,
                Description = _tmpDesc,
                Status = (int)Acc_Trans_Status.Kredit,
                OfficeCode = kodeOffice,
                Trans_TypeCode = hasHO ? "016" : "003",
                MS_AccountTo_Id = BankNotesMsAcc.Account_Currency_From.Id,
                CIFNumberFrom = BankNotesMsAcc.Account_Currency_To.CIFNumber,
                CIFNumberTo = BankNotesMsAcc.Account_Currency_From.CIFNumber,
                Trans_Index = tmp_guid.ToString(),
                RefOfficeCode = kodeOffice
            };
            m_ACCTransRepository.Create(dt);

            //Update MSacc Office dan Subsystem Balance

            if(BankNotesMsAcc.Account_Currency_From.Currency_Code.ToUpper() != "IDR")
            {
                //Untuk Kredit Hutang Office
                tmp_guid = Guid.NewGuid();
                // This branch runs only when the From currency code, uppercased, is not "IDR", so
                // "idr" also skips it. A new GUID links these two records apart from the bank-note
                // pair, and neither sets a Status.
                Account_Transaction crAccHL = new Account_Transaction
                {
                    AccTrans_No = bkAccTransNo.AccTrans_No,
                    MS_Account = HutangPiutangMsAcc.Account_Currency_From,
                    RefTrans_Code = _transcode,
                    Mutation_Account = HutangPiutangMsAcc.Mutation_Account_From,
                    Description = _tmpDesc,
                    OfficeCode = kodeOffice,
                    Trans_TypeCode = hasHO ? "016" : "003",
                    MS_AccountTo_Id = HutangPiutangMsAcc.Account_Currency_To.Id,
                    CIFNumberFrom = HutangPiutangMsAcc.Account_Currency_From.CIFNumber,
                    CIFNumberTo = HutangPiutangMsAcc.Account_Currency_To.CIFNumber,
                    Trans_Index = tmp_guid.ToString(),
                    RefOfficeCode = kodeOffice
                };
                m_ACCTransRepository.Create(crAccHL);

                //Untuk Debet Hutang Bank
                Account_Transaction dtAccHL = new Account_Transaction
                {
                    AccTrans_No = bkAccTransNo.AccTrans_No,
                    MS_Account = HutangPiutangMsAcc.Account_Currency_To,
                    RefTrans_Code = _transcode,
                    Mutation_Account = HutangPiutangMsAcc.Mutation_Account_To,
                    Description = _tmpDesc,
                    OfficeCode = kodeOffice,
                    Trans_TypeCode = hasHO ? "016" : "003",
                    MS_AccountTo_Id = HutangPiutangMsAcc.Account_Currency_From.Id,
                    CIFNumberFrom = HutangPiutangMsAcc.Account_Currency_To.CIFNumber,
                    CIFNumberTo = HutangPiutangMsAcc.Account_Currency_From.CIFNumber,
                    Trans_Index = tmp_guid.ToString(),
                    RefOfficeCode = kodeOffice
                };

                m_ACCTransRepository.Create(dtAccHL);
            }

            //Update Saldo MS Acc Office untuk BankNotes
            BankNotesMsAcc.Account_Currency_From.System_Balance = BankNotesMsAcc.Account_Currency_From.System_Balance - BankNotesMsAcc.Mutation_Account_From;
            // The balance is lowered by the From mutation. For example, System_Balance 1000 with
            // Mutation_Account_From 250 leaves 750, and a negative mutation would raise it.
            m_MasterAccRepository.Update(BankNotesMsAcc.Account_Currency_From);

            //Update Saldo Subsystem balance
            SubAccount_Type dtSystemSubacc = m_SubAccTypeRepository.GetSystemSubAccType(BankNotesMsAcc.Account_Currency_From.Id);
            // The system sub-account type is looked up by the From account's Id and reduced by the
            // same amount, for example 400 - 250 = 150.
            dtSystemSubacc.Balance = dtSystemSubacc.Balance - BankNotesMsAcc.Mutation_Account_From;
            m_SubAccTypeRepository.Update(dtSystemSubacc);

            // The single Commit follows the transaction records and both balance updates.
            _valasUOW.Commit();
        }

        /// <summary>
        /// Same structure as Trans_OV_BC_EXE but with type "065" and the TRX_OV_BC template. It
        /// writes per-item pairs only, each with its own GUID.
        /// </summary>
        public void Trans_OV_BC(List<Pairing_Master_Account> AccBN, string namaoffice, string namacust, string trxcode, string kodeOffice, string desc = "")
        {
            string name = "";
            var tmp_guid = Guid.NewGuid();
            Book_AccTrans_No bkAccTransNo = m_BookAccTransService.CreateNewBookTransNo(trxcode, tmp_guid);

            IUnitOfWork _valasUOW = m_unitOfWorkFactory.Create();
            string _tmpDesc = "";
            foreach (var item in AccBN)
            {
                // Same rule as Trans_OV_BC_EXE: any desc other than "" replaces the formatted
                // TRX_OV_BC text for every item.
                _tmpDesc = desc != "" ? desc : String.Format(Common_Acc_Trans.TRX_OV_BC, item.Account_Currency_From.Currency_Code, namacust);
                tmp_guid = Guid.NewGuid();

                // Here name is used only for the current item's pair and is not carried past the
                // loop.
                name = item.companyName == "" ? "KESTREL" : item.companyName;

                Account_Transaction fromCR = new Account_Transaction
                {
                    AccTrans_No = bkAccTransNo.AccTrans_No,
                    MS_Account = item.Account_Currency_To,
                    RefTrans_Code = trxcode,
                    Mutation_Account = item.Mutation_Account_To,
                    Description = _tmpDesc,
                    OfficeCode = kodeOffice,
                    Trans_TypeCode = "065",
                    MS_AccountTo_Id = item.Account_Currency_From.Id,
                    CIFNumberFrom = item.Account_Currency_To.CIFNumber,
                    CIFNumberTo = item.Account_Currency_From.CIFNumber,
                    Trans_Index = tmp_guid.ToString(),
                    CompanyName = name,
                    RefOfficeCode = kodeOffice
                };
                m_ACCTransRepository.Create(fromCR);

                Account_Transaction to = new Account_Transaction
                {
                    AccTrans_No = bkAccTransNo.AccTrans_No,
                    MS_Account = item.Account_Currency_From,
                    RefTrans_Code = trxcode,
                    Mutation_Account = item.Mutation_Account_From,
                    Description = _tmpDesc,
                    OfficeCode = kodeOffice,
                    Trans_TypeCode = "065",
                    MS_AccountTo_Id = item.Account_Currency_To.Id,
                    CIFNumberFrom = item.Account_Currency_From.CIFNumber,
                    CIFNumberTo = item.Account_Currency_To.CIFNumber,
                    Trans_Index = tmp_guid.ToString(),
                    CompanyName = name,
                    RefOfficeCode = kodeOffice
                };

                m_ACCTransRepository.Create(to);
            }

            // Committed after the loop. With an empty AccBN the number is booked but no records
            // are created.
            _valasUOW.Commit();
        }

        #endregion public method
    }
}
