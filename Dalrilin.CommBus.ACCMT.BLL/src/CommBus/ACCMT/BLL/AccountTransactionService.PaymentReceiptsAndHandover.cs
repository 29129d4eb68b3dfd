/*
 * Records double-entry account transactions for payment receipts and for handing over bank notes,
 * as part of the account transaction service. Each public method takes a new GUID, asks
 * m_BookAccTransService for a book transaction number keyed on a reference code, opens a unit of
 * work, writes paired Account_Transaction rows through m_ACCTransRepository and then commits. In
 * each pair the second row mirrors the first: account and target account trade places, the CIF
 * numbers swap, and both rows share the same Trans_Index and AccTrans_No. The handover method also
 * moves earlier rows for the same code from one status to another in the same unit of work.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Dalrilin.DAL.Interface.UnitOfWork;
using Dalrilin.Exception;
using Dalrilin.DAL.Interface.Repositories;
using Dalrilin.BLL;


using Dalrilin.CommBus.ACCMT.BLL.Interface;
using Dalrilin.CommBus.ACCMT.DAL.Interface;
using Dalrilin.CommBus.ACCMT.DomainModel;

namespace Dalrilin.CommBus.ACCMT.BLL
{
    public partial class AccountTransactionService : PagingService, IAccountTransService
    {

        /// <summary>
        /// Writes two pairs under one book number for a transfer receipt: one pair on the HP/IDR
        /// accounts and one on the customer BA accounts. All four rows carry type code "009" and
        /// use trxcode as RefTrans_Code, and none of them sets Status.
        /// </summary>
        public void Trans_PaymentReceiveTransfer(Pairing_Master_Account AccHPIDR, Pairing_Master_Account AccBA, string namaoffice, string namacust, string trxcode, string kodeOffice)
        {
            // This GUID only goes into the book number request; each pair of legs below gets its
            // own separate GUID.
            var GUID = Guid.NewGuid();

            // The book number is requested before the unit of work is created, and every row
            // written below reuses book_entries.AccTrans_No so that all of them group under one
            // book entry.
            var book_entries = m_BookAccTransService.CreateNewBookTransNo(trxcode, GUID);

            #region Create Book entries

            // All Create calls below are followed by a single Commit at the end, so an exception
            // from building a row or from any Create leaves that Commit unreached.
            var unitOfWork = m_unitOfWorkFactory.Create();

            #region HP/IDR


            // The HP pair's description is built from the BA pairing's account numbers, so AccBA
            // must already carry AccNo_To and AccNo_From when this method is called.
            var trxDesc = String.Format(Common_Acc_Trans.PayRecvTransferHP_Desc, namaoffice, AccBA.AccNo_To, namacust, AccBA.AccNo_From);

            // One GUID per pair: its string is stored as Trans_Index on both the from row and the
            // to row, which is what ties the two legs of the pair together.
            var acc_HPIDR_from_guid = System.Guid.NewGuid();
            var acc_HPIDR_from = new Account_Transaction
            {
                AccTrans_No = book_entries.AccTrans_No,
                MS_Account = AccHPIDR.Account_Currency_From,
                RefTrans_Code = trxcode,
                Mutation_Account = AccHPIDR.Mutation_Account_From,
                Description = trxDesc,
                OfficeCode = kodeOffice,
                Trans_TypeCode = "009",
                MS_AccountTo_Id = AccHPIDR.Account_Currency_To.Id,
                CIFNumberFrom = AccHPIDR.Account_Currency_From.CIFNumber,
                CIFNumberTo = AccHPIDR.Account_Currency_To.CIFNumber,
                Trans_Index = acc_HPIDR_from_guid.ToString(),
                RefOfficeCode = kodeOffice
            };

            m_ACCTransRepository.Create(acc_HPIDR_from);

            // Mirror of the from row: MS_Account and MS_AccountTo_Id trade places and
            // CIFNumberFrom/CIFNumberTo are swapped, while Trans_Index stays the from row's GUID.
            var acc_HPIDR_to = new Account_Transaction
            {
                AccTrans_No = book_entries.AccTrans_No,
                MS_Account = AccHPIDR.Account_Currency_To,
                RefTrans_Code = trxcode,
                Mutation_Account = AccHPIDR.Mutation_Account_To,
                Description = trxDesc,
                OfficeCode = kodeOffice,
                Trans_TypeCode = "009",
                MS_AccountTo_Id = AccHPIDR.Account_Currency_From.Id,
                CIFNumberFrom = AccHPIDR.Account_Currency_To.CIFNumber,
                CIFNumberTo = AccHPIDR.Account_Currency_From.CIFNumber,
                Trans_Index = acc_HPIDR_from_guid.ToString(),
                RefOfficeCode = kodeOffice
            };

            m_ACCTransRepository.Create(acc_HPIDR_to);

            #endregion

            #region Customer BA

            // The BA pair gets its own description built from a different template and argument
            // order; trxDesc is reused for it rather than declared again.
            trxDesc = String.Format(Common_Acc_Trans.PayRecvTransferBA_Desc, AccBA.AccNo_To, namaoffice, namacust);

            var acc_BA_from_guid = System.Guid.NewGuid();
            // Unlike the HP rows, the BA rows set MS_Account_Id explicitly next to the MS_Account
            // reference and also carry a SubAccType_Id, which is fixed at 0 on this from leg.
            var acc_BA_from = new Account_Transaction
            {
                AccTrans_No = book_entries.AccTrans_No,
                MS_Account = AccBA.Account_Currency_From,
                MS_Account_Id = AccBA.Account_Currency_From.Id,
                RefTrans_Code = trxcode,
                Mutation_Account = AccBA.Mutation_Account_From,
                Description = trxDesc,
                OfficeCode = kodeOffice,
                Trans_TypeCode = "009",
                MS_AccountTo_Id = AccBA.Account_Currency_To.Id,
                CIFNumberFrom = AccBA.Account_Currency_From.CIFNumber,
                CIFNumberTo = AccBA.Account_Currency_To.CIFNumber,
                Trans_Index = acc_BA_from_guid.ToString(),
                RefOfficeCode = kodeOffice,
                SubAccType_Id = 0
            };

            m_ACCTransRepository.Create(acc_BA_from);

            // SubAccType_Id is the Id of the first sub-account type on the target account whose
            // AccNo equals AccBA.AccNo_To, or 0 when none matches. For example, with sub-account
            // types {AccNo "X", Id 4} and {AccNo "Y", Id 7}, an AccNo_To of "Y" gives 7 and an
            // AccNo_To of "Z" gives 0. The lookup runs twice, once for the null check and once to
            // read the Id.
            var acc_BA_to = new Account_Transaction
            {
                AccTrans_No = book_entries.AccTrans_No,
                MS_Account = AccBA.Account_Currency_To,
                MS_Account_Id = AccBA.Account_Currency_To.Id,
                RefTrans_Code = trxcode,
                Mutation_Account = AccBA.Mutation_Account_To,
                Description = trxDesc,
                OfficeCode = kodeOffice,
                Trans_TypeCode = "009",
                MS_AccountTo_Id = AccBA.Account_Currency_From.Id,
                CIFNumberFrom = AccBA.Account_Currency_To.CIFNumber,
                CIFNumberTo = AccBA.Account_Currency_From.CIFNumber,
                Trans_Index = acc_BA_from_guid.ToString(),
                RefOfficeCode = kodeOffice,
                SubAccType_Id = AccBA.Account_Currency_To.SubAccountTypes.Where(x => x.AccNo == AccBA.AccNo_To).FirstOrDefault() != null ?
                AccBA.Account_Currency_To.SubAccountTypes.Where(x => x.AccNo == AccBA.AccNo_To).FirstOrDefault().Id : 0

            };

            m_ACCTransRepository.Create(acc_BA_to);


            #endregion

            // Commit is reached only after all four Create calls have been issued.
            unitOfWork.Commit();

            #endregion

        }

        /// <summary>
        /// Writes a cash receipt as two pairs under a book number keyed on paymentno: one pair on
        /// the bank notes/IDR accounts and one on the HP/IDR accounts, all with type code "007".
        /// Every row uses paymentno as RefTrans_Code; trxcode only appears inside the descriptions.
        /// </summary>
        public void Trans_PaymentReceiveCash(Pairing_Master_Account AccBNIDR, Pairing_Master_Account AccHPIDR, string namaoffice, string namateller, string namacust, string trxcode, string paymentno, string kodeOffice)
        {
            var GUID = Guid.NewGuid();

            var book_entries = m_BookAccTransService.CreateNewBookTransNo(paymentno, GUID);

            #region Create Book entries

            var unitOfWork = m_unitOfWorkFactory.Create();

            #region Bank Notes / IDR (Nostro)

            // The argument order must match the placeholders in PayRecvCashBN_Desc; the same five
            // values, in the same order, also feed the HP description below.
            var trxDesc = String.Format(Common_Acc_Trans.PayRecvCashBN_Desc, namateller, namacust, trxcode, namaoffice, paymentno);

            var acc_BNIDR_from_guid = System.Guid.NewGuid();
            // The bank-note legs carry a Status: the from row is marked Pairing and the to row
            // Available, so the two legs of this pair start out in different states.
            var acc_BNIDR_from = new Account_Transaction
            {
                AccTrans_No = book_entries.AccTrans_No,
                MS_Account = AccBNIDR.Account_Currency_From,
                MS_Account_Id = AccBNIDR.Account_Currency_From.Id,
                RefTrans_Code = paymentno,
                Mutation_Account = AccBNIDR.Mutation_Account_From,
                Description = trxDesc,
                Status = (int)EStatusAccTrans.Pairing,
                OfficeCode = kodeOffice,
                Trans_TypeCode = "007",
                MS_AccountTo_Id = AccBNIDR.Account_Currency_To.Id,
                CIFNumberFrom = AccBNIDR.Account_Currency_From.CIFNumber,
                CIFNumberTo = AccBNIDR.Account_Currency_To.CIFNumber,
                Trans_Index = acc_BNIDR_from_guid.ToString(),
                RefOfficeCode = kodeOffice
            };

            m_ACCTransRepository.Create(acc_BNIDR_from);

            var acc_BNIDR_to = new Account_Transaction
            {
                AccTrans_No = book_entries.AccTrans_No,
                MS_Account = AccBNIDR.Account_Currency_To,
                MS_Account_Id = AccBNIDR.Account_Currency_To.Id,
                RefTrans_Code = paymentno,
                Mutation_Account = AccBNIDR.Mutation_Account_To,
                Description = trxDesc,
                Status = (int)EStatusAccTrans.Available,
                OfficeCode = kodeOffice,
                Trans_TypeCode = "007",
                MS_AccountTo_Id = AccBNIDR.Account_Currency_From.Id,
                CIFNumberFrom = AccBNIDR.Account_Currency_To.CIFNumber,
                CIFNumberTo = AccBNIDR.Account_Currency_From.CIFNumber,
                Trans_Index = acc_BNIDR_from_guid.ToString(),
                RefOfficeCode = kodeOffice
            };

            m_ACCTransRepository.Create(acc_BNIDR_to);

            #endregion

            #region Bank HP/IDR

            // A fresh GUID here keeps the HP pair's Trans_Index distinct from the bank-note
            // pair's, even though both pairs share AccTrans_No.
            var acc_HPIDR_from_guid = Guid.NewGuid();
            trxDesc = String.Format(Common_Acc_Trans.PayRecvCashHP_Desc, namateller, namacust, trxcode, namaoffice, paymentno);

            // The HP rows assign only the MS_Account reference, with no MS_Account_Id and no
            // Status, the same way the HP rows are built in the transfer receipt.
            var acc_HPIDR_from = new Account_Transaction
            {
                AccTrans_No = book_entries.AccTrans_No,
                MS_Account = AccHPIDR.Account_Currency_From,
                RefTrans_Code = paymentno,
                Mutation_Account = AccHPIDR.Mutation_Account_From,
                Description = trxDesc,
                OfficeCode = kodeOffice,
                Trans_TypeCode = "007",
                MS_AccountTo_Id = AccHPIDR.Account_Currency_To.Id,
                CIFNumberFrom = AccHPIDR.Account_Currency_From.CIFNumber,
                CIFNumberTo = AccHPIDR.Account_Currency_To.CIFNumber,
                Trans_Index = acc_HPIDR_from_guid.ToString(),
                RefOfficeCode = kodeOffice
            };

            m_ACCTransRepository.Create(acc_HPIDR_from);

            var acc_HPIDR_to = new Account_Transaction
            {
                AccTrans_No = book_entries.AccTrans_No,
                MS_Account = AccHPIDR.Account_Currency_To,
                RefTrans_Code = paymentno,
                Mutation_Account = AccHPIDR.Mutation_Account_To,
                Description = trxDesc,
                OfficeCode = kodeOffice,
                Trans_TypeCode = "007",
                MS_AccountTo_Id = AccHPIDR.Account_Currency_From.Id,
                CIFNumberFrom = AccHPIDR.Account_Currency_To.CIFNumber,
                CIFNumberTo = AccHPIDR.Account_Currency_From.CIFNumber,
                Trans_Index = acc_HPIDR_from_guid.ToString(),
                RefOfficeCode = kodeOffice
            };

            m_ACCTransRepository.Create(acc_HPIDR_to);
            #endregion

            // All four rows of both pairs are issued before this single Commit.
            unitOfWork.Commit();

            #endregion

        }

        /// <summary>
        /// Same shape as Trans_PaymentReceiveCash but with type code "014" and no trxcode at all.
        /// The book number, RefTrans_Code and both descriptions rest on paymentno, and each
        /// description template takes four arguments instead of five.
        /// </summary>
        public void Trans_PaymentReceiveCashOnly(Pairing_Master_Account AccBNIDR, Pairing_Master_Account AccHPIDR, string namaoffice, string namateller, string namacust, string paymentno, string kodeOffice)
        {
            var GUID = Guid.NewGuid();

            var book_entries = m_BookAccTransService.CreateNewBookTransNo(paymentno, GUID);

            #region Create Book entries

            var unitOfWork = m_unitOfWorkFactory.Create();

            #region Bank Notes / IDR (Nostro)

            var trxDesc = String.Format(Common_Acc_Trans.PayRecvCashOnlyBN_Desc, namateller, namacust, paymentno, namaoffice);

            var acc_BNIDR_from_guid = System.Guid.NewGuid();
            // As in the cash receipt, the from leg starts as Pairing and the to leg as Available.
            var acc_BNIDR_from = new Account_Transaction
            {
                AccTrans_No = book_entries.AccTrans_No,
                MS_Account = AccBNIDR.Account_Currency_From,
                MS_Account_Id = AccBNIDR.Account_Currency_From.Id,
                RefTrans_Code = paymentno,
                Mutation_Account = AccBNIDR.Mutation_Account_From,
                Description = trxDesc,
                Status = (int)EStatusAccTrans.Pairing,
                OfficeCode = kodeOffice,
                Trans_TypeCode = "014",
                MS_AccountTo_Id = AccBNIDR.Account_Currency_To.Id,
                CIFNumberFrom = AccBNIDR.Account_Currency_From.CIFNumber,
                CIFNumberTo = AccBNIDR.Account_Currency_To.CIFNumber,
                Trans_Index = acc_BNIDR_from_guid.ToString(),
                RefOfficeCode = kodeOffice
            };

            m_ACCTransRepository.Create(acc_BNIDR_from);

            var acc_BNIDR_to = new Account_Transaction
            {
                AccTrans_No = book_entries.AccTrans_No,
                MS_Account = AccBNIDR.Account_Currency_To,
                MS_Account_Id = AccBNIDR.Account_Currency_To.Id,
                RefTrans_Code = paymentno,
                Mutation_Account = AccBNIDR.Mutation_Account_To,
                Description = trxDesc,
                Status = (int)EStatusAccTrans.Available,
                OfficeCode = kodeOffice,
                Trans_TypeCode = "014",
                MS_AccountTo_Id = AccBNIDR.Account_Currency_From.Id,
                CIFNumberFrom = AccBNIDR.Account_Currency_To.CIFNumber,
                CIFNumberTo = AccBNIDR.Account_Currency_From.CIFNumber,
                Trans_Index = acc_BNIDR_from_guid.ToString(),
                RefOfficeCode = kodeOffice
            };

            m_ACCTransRepository.Create(acc_BNIDR_to);

            #endregion

            #region Bank HP/IDR

            var acc_HPIDR_from_guid = Guid.NewGuid();
            // The HP description uses the same four arguments in the same order as the bank-note
            // description above, only with its own template.
            trxDesc = String.Format(Common_Acc_Trans.PayRecvCashOnlyHP_Desc, namateller, namacust, paymentno, namaoffice);

            var acc_HPIDR_from = new Account_Transaction
            {
                AccTrans_No = book_entries.AccTrans_No,
                MS_Account = AccHPIDR.Account_Currency_From,
                RefTrans_Code = paymentno,
                Mutation_Account = AccHPIDR.Mutation_Account_From,
                Description = trxDesc,
                OfficeCode = kodeOffice,
                Trans_TypeCode = "014",
                MS_AccountTo_Id = AccHPIDR.Account_Currency_To.Id,
                CIFNumberFrom = AccHPIDR.Account_Currency_From.CIFNumber,
                CIFNumberTo = AccHPIDR.Account_Currency_To.CIFNumber,
                Trans_Index = acc_HPIDR_from_guid.ToString(),
                RefOfficeCode = kodeOffice
            };

            m_ACCTransRepository.Create(acc_HPIDR_from);

            var acc_HPIDR_to = new Account_Transaction
            {
                AccTrans_No = book_entries.AccTrans_No,
                MS_Account = AccHPIDR.Account_Currency_To,
                RefTrans_Code = paymentno,
                Mutation_Account = AccHPIDR.Mutation_Account_To,
                Description = trxDesc,
                OfficeCode = kodeOffice,
                Trans_TypeCode = "014",
                MS_AccountTo_Id = AccHPIDR.Account_Currency_From.Id,
                CIFNumberFrom = AccHPIDR.Account_Currency_To.CIFNumber,
                CIFNumberTo = AccHPIDR.Account_Currency_From.CIFNumber,
                Trans_Index = acc_HPIDR_from_guid.ToString(),
                RefOfficeCode = kodeOffice
            };

            m_ACCTransRepository.Create(acc_HPIDR_to);
            #endregion

            unitOfWork.Commit();

            #endregion

        }

        /// <summary>
        /// Writes one HP pair per element of AccHP, all under a single book number with type code
        /// "002". Then, in the same unit of work, it moves earlier rows fetched for trxcode from
        /// Recieved to Available and from AvailablePairing to Pairing. An empty AccHP still creates
        /// a book number and still runs both status passes.
        /// </summary>
        public void Trans_WeSellPenyerahanBankNotes(List<Pairing_Master_Account> AccHP, List<Pairing_Master_Account> AccBN, string namaoffice, string namacust, string trxcode, string kodeOffice)
        {

            var GUID = Guid.NewGuid();

            var book_entries = m_BookAccTransService.CreateNewBookTransNo(trxcode, GUID);

            #region Create Book entries

            var unitOfWork = m_unitOfWorkFactory.Create();
            // Starts empty and is overwritten on each iteration, since each element's description
            // includes that element's own source currency code.
            var trxDesc = "";


            #region HP

            // Each element gets its own GUID, so three elements give six rows and three distinct
            // Trans_Index values, all sharing one AccTrans_No.
            foreach(var i in AccHP)
            {
                trxDesc = String.Format(Common_Acc_Trans.WeSellPenyerahanHP_Desc, i.Account_Currency_From.Currency_Code, namaoffice, namacust);

                var acc_HP_from_guid = System.Guid.NewGuid();
                var acc_HP_from = new Account_Transaction
                {
                    AccTrans_No = book_entries.AccTrans_No,
                    MS_Account = i.Account_Currency_From,
                    RefTrans_Code = trxcode,
                    Mutation_Account = i.Mutation_Account_From,
                    Description = trxDesc,
                    OfficeCode = kodeOffice,
                    Trans_TypeCode = "002",
                    MS_AccountTo_Id = i.Account_Currency_To.Id,
                    CIFNumberFrom = i.Account_Currency_From.CIFNumber,
                    CIFNumberTo = i.Account_Currency_To.CIFNumber,
                    Trans_Index = acc_HP_from_guid.ToString(),
                    RefOfficeCode = kodeOffice
                };

                m_ACCTransRepository.Create(acc_HP_from);

                var acc_HP_to = new Account_Transaction
                {
                    AccTrans_No = book_entries.AccTrans_No,
                    MS_Account = i.Account_Currency_To,
                    RefTrans_Code = trxcode,
                    Mutation_Account = i.Mutation_Account_To,
                    Description = trxDesc,
                    OfficeCode = kodeOffice,
                    Trans_TypeCode = "002",
                    MS_AccountTo_Id = i.Account_Currency_From.Id,
                    CIFNumberFrom = i.Account_Currency_To.CIFNumber,
                    CIFNumberTo = i.Account_Currency_From.CIFNumber,
                    Trans_Index = acc_HP_from_guid.ToString(),
                    RefOfficeCode = kodeOffice
                };

                m_ACCTransRepository.Create(acc_HP_to);

            }
            #endregion

            #region Update Status Booknotes

            // Rows are fetched by trxcode and status, and the result is filtered again on Status
            // below, so only rows that are actually in Recieved are changed even if the query
            // returns others.
            var nosTempStatus = m_ACCTransRepository.GetAccTransactionsListForUpdate(trxcode, (int)EStatusAccTrans.Recieved);

            // A null result and an empty result both skip the update quietly; neither is treated
            // as an error.
            if (nosTempStatus != null)
            {
                if (nosTempStatus.Count > 0)
                {
                    var nostrotemp = nosTempStatus.Where(x => x.Status == (int)EStatusAccTrans.Recieved).ToList();
                    foreach (var y in nostrotemp)
                    {
                        // Each row is updated one at a time inside the open unit of work, and the
                        // Commit follows only after both status passes.
                        y.Status = (int)EStatusAccTrans.Available;
                        m_ACCTransRepository.Update(y);
                    }
                }
            }

            #endregion

            #region Update Status Pairing

            // This second query runs after the first batch of updates has been issued. It targets
            // AvailablePairing rows for the same trxcode and moves them to Pairing, using the same
            // null, empty and re-filter checks as the first pass.
            var paringTempStatus = m_ACCTransRepository.GetAccTransactionsListForUpdate(trxcode, (int)EStatusAccTrans.AvailablePairing);

            if (paringTempStatus != null)
            {
                if (paringTempStatus.Count > 0)
                {
                    var pairingtemp = paringTempStatus.Where(x => x.Status == (int)EStatusAccTrans.AvailablePairing).ToList();
                    foreach (var y in pairingtemp)
                    {
                        y.Status = (int)EStatusAccTrans.Pairing;
                        m_ACCTransRepository.Update(y);
                    }
                }
            }

            #endregion

            // Commit comes after the new HP rows and both status passes, so all of them are issued
            // within this one unit of work.
            unitOfWork.Commit();

            #endregion



        }
    }
}
