/*
 * Creates local buy and sell transaction records, moves their per-stage status fields (prepare,
 * check, penyerahan) through numeric values, and answers queries over them, using one transaction
 * repository and one sent/receive repository. Writes follow one pattern: create a unit of work
 * from the injected factory, change the entity, call the repository's Create, Update or Delete,
 * then call Commit. The three GetMy methods let a user claim a stage by setting both the
 * transaction's stage status and the linked sent/receive status to 2, or return an already-open
 * record only to the user who opened it. Most read methods pass their arguments straight to the
 * repository; the cash stock total and the locking-code dictionaries post-process the results.
 */
using System.Collections.Generic;
using Dalrilin.DAL.Interface.Repositories;
using Dalrilin.Valas.DomainModel.LocalTransaction;
using Dalrilin.Valas.DAL.Interface.LocalTransaction;
using Dalrilin.Exception;
using Dalrilin.Valas.BLL.Interface.LocalTransaction;
using Dalrilin.BLL;
using Unity;
using System.ComponentModel.DataAnnotations;
using Dalrilin.DAL.Interface.UnitOfWork;
using System;
using System.Linq;

namespace Dalrilin.Valas.BLL.LocalTransaction
{
    public class LocalTransactionRefTransService : PagingService, ILocalTransactionRefTransService
    {
        /// <summary>
        /// Creates a fresh unit of work for each write method; no unit of work is held between
        /// calls.
        /// </summary>
        readonly IUnitOfWorkFactory m_unitOfWorkFactory;
        readonly ILocalTransactionRefTransRepository LocalTransactionRepository;
        readonly IBNSentReceiveRepository BNSentRecvRepository;

        /// <summary>
        /// Unity's Dependency attribute makes the container inject the unit-of-work factory
        /// registered under the name "ValasContextUoW" rather than the default registration.
        /// </summary>
        public LocalTransactionRefTransService([Dependency("ValasContextUoW")] IUnitOfWorkFactory unitOfWorkFactory,
                                  ILocalTransactionRefTransRepository _localTransactionRepository,
                                  IBNSentReceiveRepository _BNSentRecvRepository)
        {
            m_unitOfWorkFactory = unitOfWorkFactory;
            LocalTransactionRepository = _localTransactionRepository;
            BNSentRecvRepository = _BNSentRecvRepository;
        }

        //2016-11-26, Tambah pengecekan duplikasi transaksi karena race condition

        public void CreateNewDealing(ref TrxLocalHRefTrans WeBuy, ref TrxLocalHRefTrans WeSell,
            bool HasBuyTrans, bool HasSellTrans, int Shift,
            string timeStamp_buy, string timeStamp_sell)
        {
            // Created before any checks, but Commit is reached only when no duplicate is found and
            // every Create call returns normally.
            IUnitOfWork uow = m_unitOfWorkFactory.Create();

            string RequestDate = string.Format("{0:yyyyMMdd}", DateTime.Now);

            // check dulu sebelum create buy/sell trans

            if (HasBuyTrans)
            {
                var bExist = LocalTransactionRepository.ExistTransaction(timeStamp_buy);
                if (bExist)
                {
                    var message = new List<ValidationResult>();
                    message.Add(new ValidationResult("Duplikasi Data"));
                    // The exception comes from ExceptionHandling.HandleBusinessValidation, and the
                    // throw statement raises it, so control never reaches the creation code below.
                    throw ExceptionHandling.HandleBusinessValidation(message);
                }
            }

            if (HasSellTrans)
            {
                var bExist = LocalTransactionRepository.ExistTransaction(timeStamp_sell);
                if (bExist)
                {
                    var message = new List<ValidationResult>();
                    message.Add(new ValidationResult("Duplikasi Data"));
                    throw ExceptionHandling.HandleBusinessValidation(message);
                }
            }


            // The caller's entity is filled in place, so after return it holds the generated
            // TrxNo, the new status object and the timestamp.
            if (HasBuyTrans)
            {
                // Buy and sell numbers come from separate generators in the repository.
                WeBuy.TrxNo = LocalTransactionRepository.GetNewReqNumber_WeBuyBN();
                WeBuy.TrxLocalHStatus = new TrxLocalHStatusRefTrans();
                WeBuy.TrxLocalHStatus.FrontdeskStat = 1;
                WeBuy.TrxLocalHStatus.ShiftType = Shift;
                WeBuy.TrxLocalHStatus.IsChangeShift = 0;
                // The status record copies the fund-source and purpose ids from the header, so the
                // header and its status start with the same values.
                WeBuy.TrxLocalHStatus.IdAsalDana = WeBuy.AsalDanaId;
                WeBuy.TrxLocalHStatus.IdTujuanTrans = WeBuy.TujuanTransaksiId;
                WeBuy.TimeStampGuid = timeStamp_buy;
                LocalTransactionRepository.Create(WeBuy);
            }

            if (HasSellTrans)
            {
                WeSell.TrxNo = LocalTransactionRepository.GetNewReqNumber_WeSellBN();
                WeSell.TrxLocalHStatus = new TrxLocalHStatusRefTrans();
                // Only the sell side starts with PrepValasStat at 1; the buy status leaves that
                // field at its default.
                WeSell.TrxLocalHStatus.PrepValasStat = 1;
                WeSell.TrxLocalHStatus.FrontdeskStat = 1;
                WeSell.TrxLocalHStatus.ShiftType = Shift;
                WeSell.TrxLocalHStatus.IsChangeShift = 0;
                WeSell.TrxLocalHStatus.IdAsalDana = WeSell.AsalDanaId;
                WeSell.TrxLocalHStatus.IdTujuanTrans = WeSell.TujuanTransaksiId;
                WeSell.TimeStampGuid = timeStamp_sell;
                LocalTransactionRepository.Create(WeSell);
            }

            uow.Commit();
        }

        public TrxLocalHRefTrans GetTrxLocalHById(long trxLocalHId)
        {
            TrxLocalHRefTrans trxLocal = LocalTransactionRepository.FindById(trxLocalHId);
            return trxLocal;
        }

        public IList<TrxLocalHRefTrans> GetGetTransactionByInvNo(string InvNo)
        {
            IList<TrxLocalHRefTrans> TrxLocals = LocalTransactionRepository.GetTransactionListByInvNo(InvNo);
            return TrxLocals;
        }


        /// <summary>
        /// Preconditions: FindById must return a record that has a status object, because its
        /// status is read straight away. If the prepare stage is 0 or 1, the stage may be claimed;
        /// otherwise the stage is already open and only the opener in the same office gets the
        /// record back.
        /// </summary>
        public TrxLocalHRefTrans GetMyPrepareWeSell(long Id, long userid, string officecode, long SentRecvId)
        {
            TrxLocalHRefTrans trxLocal = LocalTransactionRepository.FindById(Id);
            if (trxLocal.TrxLocalHStatus.PrepValasStat == 1 || trxLocal.TrxLocalHStatus.PrepValasStat == 0)
            {
                TrxBN_SentReceive sentrecv = BNSentRecvRepository.FindById(SentRecvId);
                // A status of 0 on the transaction claims the stage even when the sent/receive
                // record is not at 1. Example: PrepValasStat 0 and a sent/receive status of 3
                // still lead to the update, while PrepValasStat 1 needs a status of 1. A missing
                // sent/receive record skips the update, yet the unchanged transaction is still
                // returned.
                if (sentrecv != null && (sentrecv.SentRecv_Status.Status == 1 || trxLocal.TrxLocalHStatus.PrepValasStat == 0))
                {
                    IUnitOfWork uow = m_unitOfWorkFactory.Create();
                    // Both records are marked 2 with the same user as opener, and one Commit is
                    // called after both updates.
                    sentrecv.SentRecv_Status.Status = 2;
                    sentrecv.SentRecv_Status.Open_By = userid;
                    BNSentRecvRepository.Update(sentrecv);
                    trxLocal.TrxLocalHStatus.PrepValasOpenBy = userid;
                    trxLocal.TrxLocalHStatus.PrepValasStat = 2;
                    LocalTransactionRepository.Update(trxLocal);
                    uow.Commit();
                }

            }
            else
            {
                // Example: PrepValasStat 2, opened by user 7 in office A. User 7 in office A gets
                // the record; user 8, or user 7 calling with office B, gets null.
                bool error = false;
                if (trxLocal.TrxLocalHStatus.PrepValasOpenBy != userid) { error = true; }
                if (trxLocal.TrxOfficeCode != officecode) { error = true; }
                if (error) { trxLocal = null; }
            }

            return trxLocal;
        }

        /// <summary>
        /// Follows the same claim-or-return rules as GetMyPrepareWeSell, applied to CheckValasStat
        /// and CheckValasOpenBy.
        /// </summary>
        public TrxLocalHRefTrans GetMyCheckWeSell(long Id, long userid, string officecode, long SentRecvId)
        {
            TrxLocalHRefTrans trxLocal = LocalTransactionRepository.FindById(Id);
            if (trxLocal.TrxLocalHStatus.CheckValasStat == 1 || trxLocal.TrxLocalHStatus.CheckValasStat == 0)
            {

                TrxBN_SentReceive sentrecv = BNSentRecvRepository.FindById(SentRecvId);
                if (sentrecv != null && (sentrecv.SentRecv_Status.Status == 1 || trxLocal.TrxLocalHStatus.CheckValasStat == 0))
                {
                    IUnitOfWork uow = m_unitOfWorkFactory.Create();
                    sentrecv.SentRecv_Status.Status = 2;
                    sentrecv.SentRecv_Status.Open_By = userid;
                    BNSentRecvRepository.Update(sentrecv);
                    trxLocal.TrxLocalHStatus.CheckValasOpenBy = userid;
                    trxLocal.TrxLocalHStatus.CheckValasStat = 2;
                    LocalTransactionRepository.Update(trxLocal);
                    uow.Commit();
                }
            }
            else
            {
                bool error = false;
                if (trxLocal.TrxLocalHStatus.CheckValasOpenBy != userid) { error = true; }
                if (trxLocal.TrxOfficeCode != officecode) { error = true; }
                if (error) { trxLocal = null; }
            }

            return trxLocal;
        }

        /// <summary>
        /// Follows the same claim-or-return rules as GetMyPrepareWeSell, applied to
        /// PnyrhanValasStat and PnyrhanValasOpenBy.
        /// </summary>
        public TrxLocalHRefTrans GetMyPenyerahanWeSell(long Id, long userid, string officecode, long SentRecvId)
        {
            TrxLocalHRefTrans trxLocal = LocalTransactionRepository.FindById(Id);
            if (trxLocal.TrxLocalHStatus.PnyrhanValasStat == 1 || trxLocal.TrxLocalHStatus.PnyrhanValasStat == 0)
            {
                TrxBN_SentReceive sentrecv = BNSentRecvRepository.FindById(SentRecvId);
                if (sentrecv != null && (sentrecv.SentRecv_Status.Status == 1 || trxLocal.TrxLocalHStatus.PnyrhanValasStat == 0))
                {
                    IUnitOfWork uow = m_unitOfWorkFactory.Create();
                    sentrecv.SentRecv_Status.Status = 2;
                    sentrecv.SentRecv_Status.Open_By = userid;
                    BNSentRecvRepository.Update(sentrecv);
                    trxLocal.TrxLocalHStatus.PnyrhanValasOpenBy = userid;
                    trxLocal.TrxLocalHStatus.PnyrhanValasStat = 2;
                    LocalTransactionRepository.Update(trxLocal);
                    uow.Commit();
                }
            }
            else
            {
                bool error = false;
                if (trxLocal.TrxLocalHStatus.PnyrhanValasOpenBy != userid) { error = true; }
                if (trxLocal.TrxOfficeCode != officecode) { error = true; }
                if (error) { trxLocal = null; }
            }

            return trxLocal;
        }

        public void DeleteDealing(long Id)
        {
            IUnitOfWork uow = m_unitOfWorkFactory.Create();

            LocalTransactionRepository.Delete(Id);

            uow.Commit();
        }

        /// <summary>
        /// Finishes the prepare stage with 3 and sets the check stage to 1, so the record can then
        /// be claimed through GetMyCheckWeSell.
        /// </summary>
        public void PrepareValas(TrxLocalHRefTrans trxLocalH)
        {
            trxLocalH.TrxLocalHStatus.PrepValasStat = 3;
            trxLocalH.TrxLocalHStatus.CheckValasStat = 1;

            IUnitOfWork uow = m_unitOfWorkFactory.Create();
            LocalTransactionRepository.Update(trxLocalH);
            uow.Commit();
        }

        /// <summary>
        /// Sets both the prepare and check stages to 3 in one update, so no separate check step
        /// takes place.
        /// </summary>
        public void PrepareNCheckedValas(TrxLocalHRefTrans trxLocalH)
        {
            trxLocalH.TrxLocalHStatus.PrepValasStat = 3;
            trxLocalH.TrxLocalHStatus.CheckValasStat = 3;

            IUnitOfWork uow = m_unitOfWorkFactory.Create();
            LocalTransactionRepository.Update(trxLocalH);
            uow.Commit();
        }

        /// <summary>
        /// Writes whatever value the caller passes, with no range check and no change to the opener
        /// field.
        /// </summary>
        public void ReOpenPrepareValas(TrxLocalHRefTrans trxLocalH, int NewStatus)
        {
            trxLocalH.TrxLocalHStatus.PrepValasStat = NewStatus;

            IUnitOfWork uow = m_unitOfWorkFactory.Create();
            LocalTransactionRepository.Update(trxLocalH);
            uow.Commit();
        }

        /// <summary>
        /// Changes only the check stage; the prepare and penyerahan values stay as they are.
        /// </summary>
        public void CheckValas(TrxLocalHRefTrans trxLocalH)
        {
            trxLocalH.TrxLocalHStatus.CheckValasStat = 3;

            IUnitOfWork uow = m_unitOfWorkFactory.Create();
            LocalTransactionRepository.Update(trxLocalH);
            uow.Commit();
        }

        /// <summary>
        /// Writes the caller's value into the check stage without any validation.
        /// </summary>
        public void ReOpenCheckerValas(TrxLocalHRefTrans trxLocalH, int NewStatus)
        {
            trxLocalH.TrxLocalHStatus.CheckValasStat = NewStatus;

            IUnitOfWork uow = m_unitOfWorkFactory.Create();
            LocalTransactionRepository.Update(trxLocalH);
            uow.Commit();
        }

        /// <summary>
        /// Writes the caller's value into the penyerahan stage without any validation.
        /// </summary>
        public void ReOpenPenyerahanValas(TrxLocalHRefTrans trxLocalH, int NewStatus)
        {
            trxLocalH.TrxLocalHStatus.PnyrhanValasStat = NewStatus;

            IUnitOfWork uow = m_unitOfWorkFactory.Create();
            LocalTransactionRepository.Update(trxLocalH);
            uow.Commit();
        }


        /// <summary>
        /// Sets the penyerahan stage to 3 and leaves every other stage unchanged.
        /// </summary>
        public void PenyerahanValas(TrxLocalHRefTrans trxLocalH)
        {
            trxLocalH.TrxLocalHStatus.PnyrhanValasStat = 3;

            IUnitOfWork uow = m_unitOfWorkFactory.Create();
            LocalTransactionRepository.Update(trxLocalH);
            uow.Commit();
        }

        /// <summary>
        /// Changes no status itself; it saves whatever the caller has already set on the entity.
        /// </summary>
        public void PenyerahanValasPickUp(TrxLocalHRefTrans trxLocalH)
        {
            IUnitOfWork uow = m_unitOfWorkFactory.Create();
            LocalTransactionRepository.Update(trxLocalH);
            uow.Commit();
        }

        public void UpdateTrxLocalH(TrxLocalHRefTrans trxLocalH)
        {
            IUnitOfWork uow = m_unitOfWorkFactory.Create();
            LocalTransactionRepository.Update(trxLocalH);
            uow.Commit();
        }

        public IList<TrxLocalHRefTrans> GetPrepValasTasksToDo(long userid, string officeCode)
        {
            IList<TrxLocalHRefTrans> TaskList = LocalTransactionRepository.GetPrepValasTasksToDo(userid, officeCode);

            return TaskList;
        }

        public IList<TrxLocalHRefTrans> GetCheckValasTasksToDo(long userid, string officeCode)
        {
            IList<TrxLocalHRefTrans> TaskList = LocalTransactionRepository.GetCheckValasTasksToDo(userid, officeCode);

            return TaskList;
        }

        public IList<TrxLocalHRefTrans> GetPenyerahanValasTasksToDo(long userid, string officeCode)
        {
            IList<TrxLocalHRefTrans> TaskList = LocalTransactionRepository.GetPenyerahanValasTasksToDo(userid, officeCode);

            return TaskList;
        }

        public IList<TrxLocalHRefTrans> GetTransactionBuySell(long CustId, string officeCode, int shift, List<int> Source)
        {
            return LocalTransactionRepository.GetTransactionBuySellOpen(CustId, officeCode, shift, Source);
        }

        public TrxLocalHRefTrans GetTransactionByNo(string Trans_No)
        {
            return LocalTransactionRepository.GetTransactionByNo(Trans_No);
        }

        public string GetInvoicePrintNumber()
        {
            return LocalTransactionRepository.GetNewReqNumber_InvPrint();
        }

        public IList<TrxLocalHRefTrans> GetTransactionByInvNo(string InvNo)
        {
            return LocalTransactionRepository.GetTransactionListByInvNo(InvNo);
        }

        public IList<TrxLocalHRefTrans> GetShiftCheckerValas(int shifttype, string officeCode)
        {
            IList<TrxLocalHRefTrans> trxList = LocalTransactionRepository.GetTransactionSell_CloseChecker(shifttype, officeCode);

            return trxList;
        }

        /// <summary>
        /// The upper date bound is moved forward one day before the query, so a TanggalSampai at
        /// midnight reaches the repository as midnight of the next day.
        /// </summary>
        public IList<TrxLocalHRefTrans> GetTransactionBuySellBySearch(List<long> ListCustId, DateTime TanggalDari, DateTime TanggalSampai, string officeCode, int shift)
        {
            IList<TrxLocalHRefTrans> ListTrx = LocalTransactionRepository.GetAllTransactionBuySellSearch(TanggalDari, TanggalSampai.AddDays(1), officeCode, shift);

            if (ListTrx != null)
            {
                // An empty ListCustId means no customer filter. ListCustId must not be null,
                // because its Count is read whenever the query returns any rows.
                if (ListTrx.Count > 0 && (ListCustId.Count > 0))
                {
                    // Keeps only the rows whose CustId appears in the list. Example: ids {4, 9}
                    // applied to rows for customers 4, 5 and 9 leave the rows for 4 and 9.
                    ListTrx = ListTrx.Where(x => ListCustId.Contains(x.CustId)).ToList();
                }
            }

            return ListTrx;
        }

        public IList<TrxLocalHRefTrans> GetTransactionBuySellList(string officeCode, List<int> Source)
        {
            return LocalTransactionRepository.GetAllTransactionBuySellList(officeCode, Source);
        }

        public IList<TrxLocalHRefTrans> GetTransactionBuySellList_ForMonitoring(string officeCode, List<int> Source)
        {
            return LocalTransactionRepository.GetAllTransactionBuySellList_ForMonitoring(officeCode, Source);
        }

        public IList<TrxLocalHRefTrans> GetAllTransactionBuySellListForTaskAssignment(string officeCode, List<int> Source)
        {
            return LocalTransactionRepository.GetAllTransactionBuySellListForTaskAssignment(officeCode, Source);
        }

        /// <summary>
        /// Returns the net cash value over the new-deal list: the SELL cash totals minus the BUY
        /// cash totals, each row valued as QTY times rate. It returns 0 when the repository gives
        /// null. Rows paid by other methods are ignored.
        /// </summary>
        public decimal GetStockOTWIDR(string officeCode)
        {
            decimal IDR = 0;

            IList<NewDealList> returStock = LocalTransactionRepository.GetListNewDeal(officeCode);
            
            if (returStock != null)
            {
                var res = returStock.Where(x => x.TransType == "SELL" && x.PaymentMethod == "CASH").ToList();
                var res2 = returStock.Where(x => x.TransType == "BUY" && x.PaymentMethod == "CASH").ToList();

                decimal totalSell = 0, totalBuy = 0;

                // Reading TrxRate.Value throws if a matching row has no rate. Example: one SELL
                // row of 100 at 15000 and one BUY row of 50 at 14900 give 1500000 minus 745000,
                // which is 755000.
                if (res != null) totalSell = res.Select(i => new { Total = i.DetailTrans.QTY * i.DetailTrans.TrxRate.Value, i.TrxNo }).ToList().Sum(s => s.Total);
                if (res != null) totalBuy = res2.Select(i => new { Total = i.DetailTrans.QTY * i.DetailTrans.TrxRate.Value, i.TrxNo }).ToList().Sum(s => s.Total);

                IDR = totalSell - totalBuy;
            }

            return IDR;
        }
        
        /// <summary>
        /// Only the first print records the fund-source and purpose ids. Later prints only raise
        /// the counter. Example: a count of 0 becomes 1 with both ids set; a count of 1 becomes 2
        /// with the ids left as they were.
        /// </summary>
        public void UpdatePrintInvoice(TrxLocalHRefTrans trxLocalH, long AsalDana, long IdTujuanTrans)
        {
            IUnitOfWork uow = m_unitOfWorkFactory.Create();
            TrxLocalHStatusRefTrans status = trxLocalH.TrxLocalHStatus;
            if (status.PrintInv_Count == 0)
            {
                status.PrintInv_Count = status.PrintInv_Count + 1;
                status.IdAsalDana = AsalDana;
                status.IdTujuanTrans = IdTujuanTrans;
                
            }
            else
            {
                status.PrintInv_Count = status.PrintInv_Count + 1;
            }
            
            LocalTransactionRepository.Update(trxLocalH);
            uow.Commit();
        }

        /// <summary>
        /// A null transaction does nothing. Changes are saved only when FrontdeskStat is already 5,
        /// the named void value.
        /// </summary>
        public void SetAllStatusVoid(TrxLocalHRefTrans trxLocalH)
        {
            int StatusVoid = 5;
            if (trxLocalH != null)
            {
                TrxLocalHStatusRefTrans status = trxLocalH.TrxLocalHStatus;
                if (status.FrontdeskStat == 5)
                {
                    // Each stage is set to 5 unless it is 0, which stays untouched, or already 5.
                    // Example: Prep 3, Check 0, Pnyrhan 1 become Prep 5, Check 0, Pnyrhan 5.
                    // FrontdeskStat keeps its value because this branch runs only when it is
                    // already 5.
                    status.FrontdeskStat = (status.FrontdeskStat == 0 || status.FrontdeskStat == StatusVoid) ? status.FrontdeskStat : StatusVoid;
                    status.CheckValasStat = (status.CheckValasStat == 0 || status.CheckValasStat == StatusVoid) ? status.CheckValasStat : StatusVoid;
                    status.PrepValasStat = (status.PrepValasStat == 0 || status.PrepValasStat == StatusVoid) ? status.PrepValasStat : StatusVoid;
                    status.PnyrhanValasStat = (status.PnyrhanValasStat == 0 || status.PnyrhanValasStat == StatusVoid) ? status.PnyrhanValasStat : StatusVoid;
                    trxLocalH.TrxLocalHStatus = status;
                    IUnitOfWork uow = m_unitOfWorkFactory.Create();
                    LocalTransactionRepository.Update(trxLocalH);
                    uow.Commit();
                }
            }
        }

        /// <summary>
        /// Builds a map from transaction number to "SELL" or "BUY" for the given offices, using the
        /// current time as the cutoff. Null or empty repository results add nothing.
        /// </summary>
        public Dictionary<string, string> TransCodes_LockingList(string[] Office_Codes)
        {
            Dictionary<string, string> ListCode = new Dictionary<string, string>();

            List<TrxLocalHRefTrans> TrxSellNos = LocalTransactionRepository.GetLockingTransactionSell(DateTime.Now, Office_Codes, false);
            List<TrxLocalHRefTrans> TrxBuyNos = LocalTransactionRepository.GetLockingTransactionBuy(DateTime.Now, Office_Codes, false);

            if (TrxSellNos != null)
            {
                if (TrxSellNos.Count > 0)
                {
                    foreach (TrxLocalHRefTrans item in TrxSellNos)
                    {
                        // Dictionary.Add throws ArgumentException on a repeated key, so a TrxNo
                        // that appears twice, or in both the sell and buy lists, makes the call
                        // fail.
                        ListCode.Add(item.TrxNo, "SELL");
                    }
                }
            }

            if (TrxBuyNos != null)
            {
                if (TrxBuyNos.Count > 0)
                {
                    foreach (TrxLocalHRefTrans item in TrxBuyNos)
                    {
                        ListCode.Add(item.TrxNo, "BUY");
                    }
                }
            }

            return ListCode;
        }

        /// <summary>
        /// Builds the same map as TransCodes_LockingList, but uses the caller's date instead of the
        /// current time.
        /// </summary>
        public Dictionary<string, string> TransCodes_LockingList_withDT(string[] Office_Codes, DateTime dt)
        {
            Dictionary<string, string> ListCode = new Dictionary<string, string>();

            List<TrxLocalHRefTrans> TrxSellNos = LocalTransactionRepository.GetLockingTransactionSell(dt, Office_Codes, false);
            List<TrxLocalHRefTrans> TrxBuyNos = LocalTransactionRepository.GetLockingTransactionBuy(dt, Office_Codes, false);

            if (TrxSellNos != null)
            {
                if (TrxSellNos.Count > 0)
                {
                    foreach (TrxLocalHRefTrans item in TrxSellNos)
                    {
                        // A repeated TrxNo makes Dictionary.Add throw, as in the other locking
                        // lists.
                        ListCode.Add(item.TrxNo, "SELL");
                    }
                }
            }

            if (TrxBuyNos != null)
            {
                if (TrxBuyNos.Count > 0)
                {
                    foreach (TrxLocalHRefTrans item in TrxBuyNos)
                    {
                        ListCode.Add(item.TrxNo, "BUY");
                    }
                }
            }

            return ListCode;
        }


        /// <summary>
        /// Builds the same number-to-side map for all offices, with no office filter, using the
        /// current time.
        /// </summary>
        public Dictionary<string, string> TransCodes_AllLockingList()
        {
            Dictionary<string, string> ListCode = new Dictionary<string, string>();

            List<TrxLocalHRefTrans> TrxSellNos = LocalTransactionRepository.GetAllLockingTransactionSell(DateTime.Now);
            List<TrxLocalHRefTrans> TrxBuyNos = LocalTransactionRepository.GetAllLockingTransactionBuy(DateTime.Now);

            if (TrxSellNos != null)
            {
                if (TrxSellNos.Count > 0)
                {
                    foreach (TrxLocalHRefTrans item in TrxSellNos)
                    {
                        // A repeated TrxNo makes Dictionary.Add throw here too.
                        ListCode.Add(item.TrxNo, "SELL");
                    }
                }
            }

            if (TrxBuyNos != null)
            {
                if (TrxBuyNos.Count > 0)
                {
                    foreach (TrxLocalHRefTrans item in TrxBuyNos)
                    {
                        ListCode.Add(item.TrxNo, "BUY");
                    }
                }
            }

            return ListCode;
        }

        /// <summary>
        /// Builds the all-office map using the caller's cutoff date instead of the current time.
        /// </summary>
        public Dictionary<string, string> TransCodes_AllLockingListByDate(DateTime LockingBefore)
        {
            Dictionary<string, string> ListCode = new Dictionary<string, string>();

            List<TrxLocalHRefTrans> TrxSellNos = LocalTransactionRepository.GetAllLockingTransactionSell(LockingBefore);
            List<TrxLocalHRefTrans> TrxBuyNos = LocalTransactionRepository.GetAllLockingTransactionBuy(LockingBefore);

            if (TrxSellNos != null)
            {
                if (TrxSellNos.Count > 0)
                {
                    foreach (TrxLocalHRefTrans item in TrxSellNos)
                    {
                        // A repeated TrxNo makes Dictionary.Add throw here as well.
                        ListCode.Add(item.TrxNo, "SELL");
                    }
                }
            }

            if (TrxBuyNos != null)
            {
                if (TrxBuyNos.Count > 0)
                {
                    foreach (TrxLocalHRefTrans item in TrxBuyNos)
                    {
                        ListCode.Add(item.TrxNo, "BUY");
                    }
                }
            }

            return ListCode;
        }

        public long CountTransCustId(long CustId)
        {
            return LocalTransactionRepository.GetCountTransactionByCustId(CustId);
        }

        public IList<TrxLocalHRefTrans> GetTransactionListByNo(List<string> _TrxNo)
        {
            return LocalTransactionRepository.GetTransactionListByNo(_TrxNo);
        }
    }
}
