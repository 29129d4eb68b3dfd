/*
 * Voids account transactions by writing reversing entries, without changing the originals. For
 * each transaction code it books a new transaction number and finds the latest group of original
 * rows. It then writes one mirror row per original, with the mutation amount negated and the
 * description prefixed with "[VOID FOR UPDATE]". Trans_Void handles one code. Trans_BatchVoid
 * handles a list of codes under one shared batch id and commits once at the end.
 */
using Dalrilin.BLL;
using Dalrilin.CommBus.ACCMT.BLL.Interface;
using Dalrilin.CommBus.ACCMT.DAL.Interface;
using Dalrilin.CommBus.ACCMT.DomainModel;
using Dalrilin.DAL.Interface.Repositories;
using Dalrilin.DAL.Interface.UnitOfWork;
using Dalrilin.DomainModel;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Dalrilin.CommBus.ACCMT.BLL
{
    public partial class AccountTransactionService : PagingService, IAccountTransService
    {

        #region MyRegion
        public void Trans_Void(String transcode)
        {
            // A fresh batch id is made on each call and passed to the booking service along with
            // the code.
            Guid batchId = Guid.NewGuid();

            // Every reversing row below gets this one booked number, so one void yields one new
            // posting group. A number is booked even when no rows turn out to need reversing.
            Book_AccTrans_No bookaccno = m_BookAccTransService.CreateNewBookTransNo(transcode, batchId);
            var unitOfWork = m_unitOfWorkFactory.Create();

            IList<Account_Transaction> lstacctrans = m_ACCTransRepository.GetAccTransactionsByTranCode(transcode);
            // Rows whose description contains "VOID" are reversals and are skipped, so this is the
            // highest original AccTrans_No. Example: originals 5 and 8 plus a void numbered 9 give
            // 8. With no eligible rows, FirstOrDefault yields 0.
            int lasttransno = lstacctrans
                              .Where(x => !x.Description.Contains("VOID"))
                              .OrderByDescending(x => x.AccTrans_No)
                              .Select(x => x.AccTrans_No)
                              .FirstOrDefault();

            // Only the rows of that latest original group are reversed; earlier groups stay
            // untouched.
            lstacctrans = lstacctrans.Where(x => x.AccTrans_No == lasttransno && !x.Description.Contains("VOID")).ToList();

            Account_Transaction acctrans = null;
            foreach (Account_Transaction transaction in lstacctrans)
            {
                Guid transindex = Guid.NewGuid();
                acctrans = new Account_Transaction();
                acctrans.MS_Account = transaction.MS_Account;
                acctrans.MS_Account_Id = transaction.MS_Account_Id;
                // Negating the amount makes each pair net to zero, for example 150 and -150.
                acctrans.Mutation_Account = transaction.Mutation_Account * -1;
                acctrans.OfficeCode = transaction.OfficeCode;
                acctrans.RefTrans_Code = transaction.RefTrans_Code;
                acctrans.Status = transaction.Status;
                acctrans.SubAccType_Id = transaction.SubAccType_Id;
                acctrans.Trans_TypeCode = transaction.Trans_TypeCode;
                acctrans.AccTrans_No = bookaccno.AccTrans_No;
                acctrans.MS_AccountTo_Id = transaction.MS_AccountTo_Id;
                acctrans.CIFNumberFrom = transaction.CIFNumberFrom;
                acctrans.CIFNumberTo = transaction.CIFNumberTo;
                acctrans.Trans_Index = transindex.ToString();
                // The prefix contains "VOID", so later lookups skip this row. A second void of the
                // same code therefore reverses the same original group again.
                acctrans.Description = "[VOID FOR UPDATE] " + transaction.Description;
                m_ACCTransRepository.Create(acctrans);
            }
            // The new rows are committed only here, after the loop has created all of them.
            unitOfWork.Commit();
        }

        public void Trans_BatchVoid(List<String> transcodes)
        {
            Guid batchId = Guid.NewGuid();
            var unitOfWork = m_unitOfWorkFactory.Create();
            foreach (String transcode in transcodes)
            {
                // Each code gets its own booked number, but all codes share the batch id made
                // above.
                Book_AccTrans_No bookaccno = m_BookAccTransService.CreateNewBookTransNo(transcode, batchId);

                IList<Account_Transaction> lstacctrans = m_ACCTransRepository.GetAccTransactionsByTranCode(transcode);
                int lasttransno = lstacctrans
                                  .Where(x => !x.Description.Contains("VOID"))
                                  .OrderByDescending(x => x.AccTrans_No)
                                  .Select(x => x.AccTrans_No)
                                  .FirstOrDefault();

                lstacctrans = lstacctrans.Where(x => x.AccTrans_No == lasttransno && !x.Description.Contains("VOID")).ToList();

                Account_Transaction acctrans = null;
                foreach (Account_Transaction transaction in lstacctrans)
                {
                    Guid transindex = Guid.NewGuid();
                    acctrans = new Account_Transaction();
                    acctrans.MS_Account = transaction.MS_Account;
                    acctrans.MS_Account_Id = transaction.MS_Account_Id;
                    acctrans.Mutation_Account = transaction.Mutation_Account * -1;
                    acctrans.OfficeCode = transaction.OfficeCode;
                    acctrans.RefTrans_Code = transaction.RefTrans_Code;
                    acctrans.Status = transaction.Status;
                    acctrans.SubAccType_Id = transaction.SubAccType_Id;
                    acctrans.Trans_TypeCode = transaction.Trans_TypeCode;
                    acctrans.AccTrans_No = bookaccno.AccTrans_No;
                    acctrans.MS_AccountTo_Id = transaction.MS_AccountTo_Id;
                    acctrans.CIFNumberFrom = transaction.CIFNumberFrom;
                    acctrans.CIFNumberTo = transaction.CIFNumberTo;
                    acctrans.Trans_Index = transindex.ToString();
                    acctrans.Description = "[VOID FOR UPDATE] " + transaction.Description;
                    m_ACCTransRepository.Create(acctrans);
                }
            }
            // One commit covers the reversals for every code in the list.
            unitOfWork.Commit();
        }
        #endregion
    }
}
