/*
 * Creates, advances and queries local foreign-currency buy and sell records (TrxLocalH) by writing
 * integer stage codes on each record's TrxLocalHStatus. Reads go straight to
 * ILocalTransactionRepository or IBNSentReceiveRepository. Every write takes a fresh unit of work
 * from the injected factory, calls the repository and then commits. A GetMy... method opens a
 * stage at code 0 or 1 by writing 2. PrepareValas, CheckValas or PenyerahanValas complete it with
 * 3, a ReOpen method writes any caller-chosen code, and SetAllStatusVoid writes 5.
 */
using Unity;
using Dalrilin.BLL;
using Dalrilin.DAL.Interface.UnitOfWork;
using Dalrilin.Exception;
using Dalrilin.Valas.BLL.Interface.LocalTransaction;
using Dalrilin.Valas.DAL.Interface.LocalTransaction;
using Dalrilin.Valas.DomainModel.LocalTransaction;

using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq;

namespace Dalrilin.Valas.BLL.LocalTransaction
{
    /// <summary>
    ///  Service class for transaction BUY/SELL
    /// </summary>
    public class LocalTransactionService
        : PagingService, ILocalTransactionService
    {
        /// <summary>
        /// Registered under the Unity name given in the constructor; each write method asks it for
        /// its own unit of work and commits that after the repository calls.
        /// </summary>
        private readonly IUnitOfWorkFactory m_unitOfWorkFactory;
        /// <summary>
        /// Source of every TrxLocalH read and write in this service, including number sequences,
        /// task lists and locking lists.
        /// </summary>
        private readonly ILocalTransactionRepository LocalTransactionRepository;
        /// <summary>
        /// Sent/receive records, read and updated only when a GetMy... method opens a stage.
        /// </summary>
        private readonly IBNSentReceiveRepository BNSentRecvRepository;

        /// <summary>
        /// Unity picks the unit-of-work factory by the named registration "ValasContextUoW"; the
        /// two repositories are resolved by type.
        /// </summary>
        public LocalTransactionService(
            [Dependency("ValasContextUoW")] IUnitOfWorkFactory unitOfWorkFactory,
            ILocalTransactionRepository _localTransactionRepository,
            IBNSentReceiveRepository _BNSentRecvRepository
            )
        {
            m_unitOfWorkFactory = unitOfWorkFactory;
            LocalTransactionRepository = _localTransactionRepository;
            BNSentRecvRepository = _BNSentRecvRepository;
        }

        /// <summary>
        /// Inserts the buy side, the sell side or both, each with a newly issued transaction number
        /// and the caller's timestamp, which doubles as the duplicate guard. WeBuy and WeSell are
        /// passed by ref so the caller sees the numbers, statuses and dates written here, and the
        /// recursive retries below work on the same objects. Both sides share the unit of work
        /// created first unless a retry replaces it.
        /// </summary>
        public void CreateNewDealing(ref TrxLocalH WeBuy, ref TrxLocalH WeSell, bool HasBuyTrans, bool HasSellTrans, int Shift, string timeStamp_buy, string timeStamp_sell)
        {
            // Committed after each side's insert and once more at the end of the method.
            var uow = m_unitOfWorkFactory.Create();

            // Today's date as yyyyMMdd text, compared below as an integer against each side's
            // TrxDt.
            string t_today = string.Format("{0:yyyyMMdd}", DateTime.Now);

            // A timestamp already stored means the same dealing was submitted before, so it is
            // rejected before any number is issued or anything is written. The buy check runs
            // first, so when both timestamps exist the error comes from the buy side.
            if (HasBuyTrans && LocalTransactionRepository.ExistTransaction(timeStamp_buy))
            {
                var validationErrors = new List<ValidationResult>();
                validationErrors.Add(new ValidationResult("Duplikasi Data"));
                throw ExceptionHandling.HandleBusinessValidation(validationErrors);
            }
            else if (HasSellTrans && LocalTransactionRepository.ExistTransaction(timeStamp_sell))
            {
                var validationErrors = new List<ValidationResult>();
                validationErrors.Add(new ValidationResult("Duplikasi Data"));
                throw ExceptionHandling.HandleBusinessValidation(validationErrors);
            }

            if (HasBuyTrans)
            {
                // Number issued by the repository before the insert; a clash on insert surfaces as
                // the unique-constraint exception handled below.
                WeBuy.TrxNo = LocalTransactionRepository.GetNewReqNumber_WeBuyBN();

                // A new status row: the front desk stage starts at 1, the shift comes from the
                // caller, and fund source and purpose ids are copied from the header fields.
                WeBuy.TrxLocalHStatus = new TrxLocalHStatus();
                WeBuy.TrxLocalHStatus.FrontdeskStat = 1;
                WeBuy.TrxLocalHStatus.ShiftType = Shift;
                WeBuy.TrxLocalHStatus.IsChangeShift = 0;
                WeBuy.TrxLocalHStatus.IdAsalDana = WeBuy.AsalDanaId;
                WeBuy.TrxLocalHStatus.IdTujuanTrans = WeBuy.TujuanTransaksiId;
                WeBuy.TimeStampGuid = timeStamp_buy;

                // Both sides are eight-digit yyyyMMdd integers with year, month and day
                // zero-padded from most to least significant. Any earlier calendar day therefore
                // compares smaller and moves the trade date to now, while today or a later date
                // keeps its value. The time of day plays no part.
                if (int.Parse(string.Format("{0:yyyyMMdd}", WeBuy.TrxDt)) < int.Parse(t_today))
                {
                    WeBuy.TrxDt = DateTime.Now;
                }

                try
                {
                    // The TrxLocalHId check after the catch is what turns a failed insert into an
                    // error.
                    LocalTransactionRepository.Create(WeBuy);
                    uow.Commit();
                }
                catch (System.Exception ex)
                {
                    // Only an exception whose message, lowercased, equals this exact text leads to
                    // a retry; any other exception is not rethrown, and control goes on to the
                    // TrxLocalHId check.
                    if (ex.Message.ToLower() == "unique constraint violation")
                    {
                        try
                        {
                            // The new unit of work replaces the one whose commit failed; the sell
                            // side and the final commit then use this replacement.
                            uow = m_unitOfWorkFactory.Create();
                            Random rnd = new Random();
                            // Next(100) returns 0 to 99 and is appended as text to a newly issued
                            // number, so 7 adds one digit and 42 adds two.
                            int id_rnd = rnd.Next(100);
                            WeBuy.TrxNo = LocalTransactionRepository.GetNewReqNumber_WeBuyBN() + id_rnd.ToString();

                            LocalTransactionRepository.Create(WeBuy);
                            uow.Commit();
                        }
                        catch
                        {
                            // If the retry fails too, the whole dealing is run again from the top.
                            // That pass repeats the duplicate check on the timestamps and can
                            // create the sell side as well, so this call returns once the nested
                            // one finishes.
                            CreateNewDealing(ref WeBuy, ref WeSell, HasBuyTrans, HasSellTrans, Shift, timeStamp_buy, timeStamp_sell);
                            return;
                        }
                    }

                }

                // A zero id after the attempts is reported as a business validation error, which
                // also stops the sell side from being created.
                if (WeBuy.TrxLocalHId == 0)
                {
                    var validationErrors = new List<ValidationResult>();
                    validationErrors.Add(new ValidationResult("Error Create detail Data."));
                    throw ExceptionHandling.HandleBusinessValidation(validationErrors);
                }
            }

            if (HasSellTrans)
            {
                // The sell side takes its number from its own sequence method and, unlike the buy
                // side, starts the preparation stage at 1 as well as the front desk.
                WeSell.TrxNo = LocalTransactionRepository.GetNewReqNumber_WeSellBN();

                WeSell.TrxLocalHStatus = new TrxLocalHStatus();
                WeSell.TrxLocalHStatus.PrepValasStat = 1;
                WeSell.TrxLocalHStatus.FrontdeskStat = 1;
                WeSell.TrxLocalHStatus.ShiftType = Shift;
                WeSell.TrxLocalHStatus.IsChangeShift = 0;
                WeSell.TrxLocalHStatus.IdAsalDana = WeSell.AsalDanaId;
                WeSell.TrxLocalHStatus.IdTujuanTrans = WeSell.TujuanTransaksiId;
                WeSell.TimeStampGuid = timeStamp_sell;

                // Same yyyyMMdd comparison as the buy side: an earlier day becomes now, today or
                // later is kept.
                if (int.Parse(string.Format("{0:yyyyMMdd}", WeSell.TrxDt)) < int.Parse(t_today))
                {
                    WeSell.TrxDt = DateTime.Now;
                }

                try
                {
                    // Commits on the same unit of work as the buy side, unless the buy retry
                    // replaced it.
                    LocalTransactionRepository.Create(WeSell);
                    uow.Commit();
                }
                catch (System.Exception ex)
                {
                    // Same message match as the buy side: only this text leads to a retry with a
                    // random suffix.
                    if (ex.Message.ToLower() == "unique constraint violation")
                    {
                        try
                        {
                            uow = m_unitOfWorkFactory.Create();
                            Random rnd = new Random();
                            int id_rnd = rnd.Next(100);
                            WeSell.TrxNo = LocalTransactionRepository.GetNewReqNumber_WeSellBN() + id_rnd.ToString();

                            LocalTransactionRepository.Create(WeSell);
                            uow.Commit();
                        }
                        catch
                        {
                            // The rerun passes false for the buy flag, so a buy record already
                            // committed above is not inserted again. The nested pass repeats only
                            // the sell-timestamp duplicate check and the sell insert, and this
                            // call returns once it finishes.
                            CreateNewDealing(ref WeBuy, ref WeSell, false, HasSellTrans, Shift, timeStamp_buy, timeStamp_sell);
                            return;
                        }
                    }
                }

                // Same zero-id check as the buy side; by this point a created buy record has
                // already been committed and stays in place.
                if (WeSell.TrxLocalHId == 0)
                {
                    var validationErrors = new List<ValidationResult>();
                    validationErrors.Add(new ValidationResult("Error Create detail Data."));
                    throw ExceptionHandling.HandleBusinessValidation(validationErrors);
                }
            }

            // Final commit on whichever unit of work is current after the steps above.
            uow.Commit();
        }

        /// <summary>
        /// Primary-key lookup, returned as the repository gives it.
        /// </summary>
        public TrxLocalH GetTrxLocalHById(long trxLocalHId)
        {
            var RS = LocalTransactionRepository.FindById(trxLocalHId);
            return RS;
        }

        /// <summary>
        /// Calls the same repository query as GetTransactionByInvNo, so both return the same list
        /// for an invoice number.
        /// </summary>
        public IList<TrxLocalH> GetGetTransactionByInvNo(string InvNo)
        {
            var invnoList = LocalTransactionRepository.GetTransactionListByInvNo(InvNo);
            return invnoList;
        }

        /// <summary>
        /// Returns the record for the preparation stage and may open that stage for the user. At
        /// PrepValasStat 0 or 1 the record is always returned, opened first if the sent/receive
        /// record allows it. At any other status it is returned only to the user in PrepValasOpenBy
        /// at the record's own office code; otherwise the result is null.
        /// </summary>
        public TrxLocalH GetMyPrepareWeSell(long Id, long userid, string officecode, long SentRecvId)
        {

            TrxLocalH trxLocalH = LocalTransactionRepository.FindById(Id);

            if (trxLocalH.TrxLocalHStatus.PrepValasStat == 1 || trxLocalH.TrxLocalHStatus.PrepValasStat == 0)
            {
                //if val reopen then update sent/recv 
                TrxBN_SentReceive trxBNSentRecv = BNSentRecvRepository.FindById(SentRecvId);
                // Opens when the sent/receive status is 1 or preparation is still 0. A missing
                // sent/receive record leaves both rows untouched, but the record is still
                // returned.
                if (trxBNSentRecv != null && (trxBNSentRecv.SentRecv_Status.Status == 1 || trxLocalH.TrxLocalHStatus.PrepValasStat == 0))
                {
                    // Both updates share one unit of work, so the sent/receive row and the
                    // transaction status are committed together at 2, with the user recorded as
                    // opener on each.
                    var uow = m_unitOfWorkFactory.Create();
                    trxBNSentRecv.SentRecv_Status.Status = 2;
                    trxBNSentRecv.SentRecv_Status.Open_By = userid;
                    BNSentRecvRepository.Update(trxBNSentRecv);

                    trxLocalH.TrxLocalHStatus.PrepValasOpenBy = userid;
                    trxLocalH.TrxLocalHStatus.PrepValasStat = 2;
                    LocalTransactionRepository.Update(trxLocalH);
                    uow.Commit();
                }
            }
            else
            {
                // Either mismatch alone denies access. For example, the opening user asking from
                // another office code gets null, as does another user from the same office.
                bool ok = false;
                if (trxLocalH.TrxLocalHStatus.PrepValasOpenBy != userid)
                {
                    ok = true;
                }

                if (trxLocalH.TrxOfficeCode != officecode)
                {
                    ok = true;
                }

                if (ok)
                {
                    trxLocalH = null;
                }
            }

            return trxLocalH;
        }

        /// <summary>
        /// Same flow as GetMyPrepareWeSell for the checking stage, using CheckValasStat and
        /// CheckValasOpenBy.
        /// </summary>
        public TrxLocalH GetMyCheckWeSell(long Id, long userid, string officecode, long SentRecvId)
        {

            TrxLocalH trxLocalH = LocalTransactionRepository.FindById(Id);

            if (trxLocalH.TrxLocalHStatus.CheckValasStat == 1 || trxLocalH.TrxLocalHStatus.CheckValasStat == 0)
            {
                //if val reopen then update sent/recv 
                TrxBN_SentReceive trxBNSentRecv = BNSentRecvRepository.FindById(SentRecvId);
                // The second part of this condition reads PrepValasStat. Besides a sent/receive
                // status of 1, the checking stage therefore opens when preparation is at 0.
                if (trxBNSentRecv != null && (trxBNSentRecv.SentRecv_Status.Status == 1 || trxLocalH.TrxLocalHStatus.PrepValasStat == 0))
                {
                    var uow = m_unitOfWorkFactory.Create();
                    trxBNSentRecv.SentRecv_Status.Status = 2;
                    trxBNSentRecv.SentRecv_Status.Open_By = userid;
                    BNSentRecvRepository.Update(trxBNSentRecv);

                    // Marks the checking stage as opened (2) by this user; preparation fields are
                    // left as they are.
                    trxLocalH.TrxLocalHStatus.CheckValasOpenBy = userid;
                    trxLocalH.TrxLocalHStatus.CheckValasStat = 2;
                    LocalTransactionRepository.Update(trxLocalH);
                    uow.Commit();
                }
            }
            else
            {
                // Only the user in CheckValasOpenBy at the record's office code gets the record
                // back.
                bool ok = false;
                if (trxLocalH.TrxLocalHStatus.CheckValasOpenBy != userid)
                {
                    ok = true;
                }

                if (trxLocalH.TrxOfficeCode != officecode)
                {
                    ok = true;
                }

                if (ok)
                {
                    trxLocalH = null;
                }
            }

            return trxLocalH;
        }

        /// <summary>
        /// Same flow for the handover stage, using PnyrhanValasStat and PnyrhanValasOpenBy.
        /// </summary>
        public TrxLocalH GetMyPenyerahanWeSell(long Id, long userid, string officecode, long SentRecvId)
        {

            TrxLocalH trxLocalH = LocalTransactionRepository.FindById(Id);

            if (trxLocalH.TrxLocalHStatus.PnyrhanValasStat == 1 || trxLocalH.TrxLocalHStatus.PnyrhanValasStat == 0)
            {
                //if val reopen then update sent/recv 
                TrxBN_SentReceive trxBNSentRecv = BNSentRecvRepository.FindById(SentRecvId);
                // Here both parts of the condition use the handover stage's own status, next to a
                // sent/receive status of 1.
                if (trxBNSentRecv != null && (trxBNSentRecv.SentRecv_Status.Status == 1 || trxLocalH.TrxLocalHStatus.PnyrhanValasStat == 0))
                {
                    var uow = m_unitOfWorkFactory.Create();
                    trxBNSentRecv.SentRecv_Status.Status = 2;
                    trxBNSentRecv.SentRecv_Status.Open_By = userid;
                    BNSentRecvRepository.Update(trxBNSentRecv);

                    trxLocalH.TrxLocalHStatus.PnyrhanValasOpenBy = userid;
                    trxLocalH.TrxLocalHStatus.PnyrhanValasStat = 2;
                    LocalTransactionRepository.Update(trxLocalH);
                    uow.Commit();
                }
            }
            else
            {
                // Same access rule as the other stages, matched against PnyrhanValasOpenBy and the
                // office code.
                bool ok = false;
                if (trxLocalH.TrxLocalHStatus.PnyrhanValasOpenBy != userid)
                {
                    ok = true;
                }

                if (trxLocalH.TrxOfficeCode != officecode)
                {
                    ok = true;
                }

                if (ok)
                {
                    trxLocalH = null;
                }
            }

            return trxLocalH;
        }

        /// <summary>
        /// Removes the record by id inside its own unit of work.
        /// </summary>
        public void DeleteDealing(long Id)
        {
            var uow = m_unitOfWorkFactory.Create();
            LocalTransactionRepository.Delete(Id);
            uow.Commit();
        }

        /// <summary>
        /// Completes preparation (3) and sets checking to 1, a value GetMyCheckWeSell can open. The
        /// codes are written on the caller's object before the unit of work starts, so the caller
        /// sees them even if the commit throws.
        /// </summary>
        public void PrepareValas(TrxLocalH trxLocalH)
        {
            trxLocalH.TrxLocalHStatus.PrepValasStat = 3;
            trxLocalH.TrxLocalHStatus.CheckValasStat = 1;

            var uow = m_unitOfWorkFactory.Create();
            LocalTransactionRepository.Update(trxLocalH);
            uow.Commit();
        }

        /// <summary>
        /// Sets preparation and checking both to 3 in one update, so checking never passes through
        /// the openable value 1.
        /// </summary>
        public void PrepareNCheckedValas(TrxLocalH trxLocalH)
        {
            trxLocalH.TrxLocalHStatus.PrepValasStat = 3;
            trxLocalH.TrxLocalHStatus.CheckValasStat = 3;

            var uow = m_unitOfWorkFactory.Create();
            LocalTransactionRepository.Update(trxLocalH);
            uow.Commit();
        }

        /// <summary>
        /// Stores the caller's code without checking it. A value of 0 or 1 makes preparation
        /// openable again through GetMyPrepareWeSell.
        /// </summary>
        public void ReOpenPrepareValas(TrxLocalH trxLocalH, int NewStatus)
        {
            trxLocalH.TrxLocalHStatus.PrepValasStat = NewStatus;

            var uow = m_unitOfWorkFactory.Create();
            LocalTransactionRepository.Update(trxLocalH);
            uow.Commit();
        }

        /// <summary>
        /// Completes checking with 3 and leaves the other stages unchanged.
        /// </summary>
        public void CheckValas(TrxLocalH trxLocalH)
        {
            trxLocalH.TrxLocalHStatus.CheckValasStat = 3;
            var uow = m_unitOfWorkFactory.Create();
            LocalTransactionRepository.Update(trxLocalH);
            uow.Commit();
        }

        /// <summary>
        /// Stores the caller's code for checking without checking it; 0 or 1 makes it openable
        /// again.
        /// </summary>
        public void ReOpenCheckerValas(TrxLocalH trxLocalH, int NewStatus)
        {
            trxLocalH.TrxLocalHStatus.CheckValasStat = NewStatus;

            var uow = m_unitOfWorkFactory.Create();
            LocalTransactionRepository.Update(trxLocalH);
            uow.Commit();
        }

        /// <summary>
        /// Stores the caller's code for handover without checking it; 0 or 1 makes it openable
        /// again.
        /// </summary>
        public void ReOpenPenyerahanValas(TrxLocalH trxLocalH, int NewStatus)
        {
            trxLocalH.TrxLocalHStatus.PnyrhanValasStat = NewStatus;

            var uow = m_unitOfWorkFactory.Create();
            LocalTransactionRepository.Update(trxLocalH);
            uow.Commit();
        }

        /// <summary>
        /// Completes the handover stage with 3.
        /// </summary>
        public void PenyerahanValas(TrxLocalH trxLocalH)
        {
            trxLocalH.TrxLocalHStatus.PnyrhanValasStat = 3;

            var uow = m_unitOfWorkFactory.Create();
            LocalTransactionRepository.Update(trxLocalH);
            uow.Commit();
        }

        /// <summary>
        /// Persists whatever the caller changed on the record; no stage code is set here.
        /// </summary>
        public void PenyerahanValasPickUp(TrxLocalH trxLocalH)
        {
            var uow = m_unitOfWorkFactory.Create();
            LocalTransactionRepository.Update(trxLocalH);
            uow.Commit();
        }

        /// <summary>
        /// Same persistence step as PenyerahanValasPickUp, for any edits the caller made.
        /// </summary>
        public void UpdateTrxLocalH(TrxLocalH trxLocalH)
        {
            var uow = m_unitOfWorkFactory.Create();
            LocalTransactionRepository.Update(trxLocalH);
            uow.Commit();
        }

        /// <summary>
        /// Filtering by user and office happens in the repository query.
        /// </summary>
        public IList<TrxLocalH> GetPrepValasTasksToDo(long userid, string officeCode)
        {
            var prepValasList = LocalTransactionRepository.GetPrepValasTasksToDo(userid, officeCode);
            return prepValasList;
        }

        /// <summary>
        /// Checking-stage counterpart of GetPrepValasTasksToDo, filtered in the repository.
        /// </summary>
        public IList<TrxLocalH> GetCheckValasTasksToDo(long userid, string officeCode)
        {
            var CheckValasList = LocalTransactionRepository.GetCheckValasTasksToDo(userid, officeCode);
            return CheckValasList;
        }

        /// <summary>
        /// Handover-stage counterpart, filtered in the repository by user and office.
        /// </summary>
        public IList<TrxLocalH> GetPenyerahanValasTasksToDo(long userid, string officeCode)
        {
            var PenyerahanValasList = LocalTransactionRepository.GetPenyerahanValasTasksToDo(userid, officeCode);
            return PenyerahanValasList;
        }

        /// <summary>
        /// Passes the Source list to the repository's open buy/sell query unchanged.
        /// </summary>
        public IList<TrxLocalH> GetTransactionBuySell(long CustId, string officeCode, int shift, List<int> Source)
        {
            return LocalTransactionRepository.GetTransactionBuySellOpen(CustId, officeCode, shift, Source);
        }

        /// <summary>
        /// Single lookup by transaction number.
        /// </summary>
        public TrxLocalH GetTransactionByNo(string Trans_No)
        {
            return LocalTransactionRepository.GetTransactionByNo(Trans_No);
        }
        /// <summary>
        /// Each call asks the repository for a new invoice print number.
        /// </summary>
        public string GetInvoicePrintNumber()
        {
            return LocalTransactionRepository.GetNewReqNumber_InvPrint();
        }

        public IList<TrxLocalH> GetTransactionByInvNo(string InvNo)
        {
            return LocalTransactionRepository.GetTransactionListByInvNo(InvNo);
        }

        /// <summary>
        /// Sell transactions for the shift and office from the repository's close-checker query.
        /// </summary>
        public IList<TrxLocalH> GetShiftCheckerValas(int shifttype, string officeCode)
        {
            return LocalTransactionRepository.GetTransactionSell_CloseChecker(shifttype, officeCode);
        }

        /// <summary>
        /// Queries by date range and office, then narrows to customers in memory. The upper bound
        /// sent down is TanggalSampai plus one day, so a search ending on a given day is passed as
        /// ending the day after. An empty ListCustId leaves the list unfiltered, and a null
        /// repository result is returned as null.
        /// </summary>
        public IList<TrxLocalH> GetTransactionBuySellBySearch(List<long> ListCustId, DateTime TanggalDari, DateTime TanggalSampai, string officeCode, int shift)
        {
            var all_trxList = LocalTransactionRepository.GetAllTransactionBuySellSearch(TanggalDari, TanggalSampai.AddDays(1), officeCode, shift);

            if (all_trxList != null)
            {
                if (all_trxList.Count > 0)
                {
                    if (ListCustId.Count > 0)
                    {
                        // List.Contains is linear, so this filter costs rows times customer ids.
                        all_trxList = all_trxList.Where(x => ListCustId.Contains(x.CustId)).ToList();
                    }
                }
            }
            return all_trxList;
        }

        #region request prio frontoffice butuh trans sell list all
        /// <summary>
        /// Repository list of buy/sell transactions for the office, filtered by the Source codes.
        /// </summary>
        public IList<TrxLocalH> GetTransactionBuySellList(string officeCode, List<int> Source)
        {
            return LocalTransactionRepository.GetAllTransactionBuySellList(officeCode, Source);
        }
        #endregion
        #region request butuh transaksi list all ---> untuk monitor buy/sell di frontoffice
        /// <summary>
        /// Monitoring variant of the list above, with the same office and Source arguments.
        /// </summary>
        public IList<TrxLocalH> GetTransactionBuySellList_ForMonitoring(string officeCode, List<int> Source)
        {
            return LocalTransactionRepository.GetAllTransactionBuySellList_ForMonitoring(officeCode, Source);
        }
        #endregion
        #region Getting Transaction for Task Assignment
        /// <summary>
        /// Task-assignment variant of the list, with the same office and Source arguments.
        /// </summary>
        public IList<TrxLocalH> GetAllTransactionBuySellListForTaskAssignment(string officeCode, List<int> Source)
        {
            return LocalTransactionRepository.GetAllTransactionBuySellListForTaskAssignment(officeCode, Source);
        }
        #endregion

        /// <summary>
        /// Net amount of cash deals in the repository's new-deal list: the sum of QTY times TrxRate
        /// over SELL rows minus the same sum over BUY rows. For example, SELL rows of 100 at 15000
        /// and BUY rows of 50 at 15000 give 1500000 minus 750000, or 750000. Non-cash rows are
        /// ignored, and a null list yields 0.
        /// </summary>
        public decimal GetStockOTWIDR(string officeCode)
        {
            decimal Result = 0;
            var tempResult = LocalTransactionRepository.GetListNewDeal(officeCode);
            if (tempResult != null)
            {
                var OTWWebuy = tempResult.Where(x => x.TransType == "SELL" && x.PaymentMethod == "CASH").ToList();
                var OTWWesell = tempResult.Where(x => x.TransType == "BUY" && x.PaymentMethod == "CASH").ToList();
                decimal OTW_IndoWebuy = 0;
                decimal OTW_InsoWesell = 0;
                // Each row contributes its single DetailTrans line. TrxRate is read through
                // .Value, so every matching row needs a rate. An empty match sums to 0.
                if (OTWWebuy != null) { OTW_IndoWebuy = OTWWebuy.Select(i => new { Total = i.DetailTrans.QTY * i.DetailTrans.TrxRate.Value, i.TrxNo }).ToList().Sum(s => s.Total); }
                if (OTWWebuy != null) { OTW_InsoWesell = OTWWesell.Select(i => new { Total = i.DetailTrans.QTY * i.DetailTrans.TrxRate.Value, i.TrxNo }).ToList().Sum(s => s.Total); }
                Result = OTW_IndoWebuy - OTW_InsoWesell;
            }
            return Result;
        }

        /// <summary>
        /// Raises the print count on every call. Only the first print, at count 0, also stores the
        /// fund source and purpose ids. For example, a count of 0 becomes 1 with both ids written,
        /// and a count of 1 becomes 2 with the ids left as they were.
        /// </summary>
        public void UpdatePrintInvoice(TrxLocalH trxLocalH, long AsalDana, long IdTujuanTrans)
        {
            var uow = m_unitOfWorkFactory.Create();
            // Refers to the record's own status object, so the changes below go out with the
            // update of trxLocalH.
            var newStatus = trxLocalH.TrxLocalHStatus;
            if (newStatus.PrintInv_Count == 0)
            {
                newStatus.PrintInv_Count = newStatus.PrintInv_Count + 1;
                newStatus.IdAsalDana = AsalDana;
                newStatus.IdTujuanTrans = IdTujuanTrans;
            }
            else
            {
                newStatus.PrintInv_Count = newStatus.PrintInv_Count + 1;
            }
            LocalTransactionRepository.Update(trxLocalH);
            uow.Commit();
        }

        /// <summary>
        /// Writes only when the record is non-null and its front desk code is already 5. Then every
        /// stage code that is not 0 becomes 5: a stage at 0 stays 0, and stages at 1, 2 or 3 become
        /// 5. In all other cases nothing is written.
        /// </summary>
        public void SetAllStatusVoid(TrxLocalH trxLocalH)
        {
            int voidStatus = 5;
            if (trxLocalH != null)
            {
                var status = trxLocalH.TrxLocalHStatus;
                if (status.FrontdeskStat == 5)
                {
                    status.FrontdeskStat = (status.FrontdeskStat == 0 || status.FrontdeskStat == voidStatus) ? status.FrontdeskStat : voidStatus;
                    status.CheckValasStat = (status.CheckValasStat == 0 || status.CheckValasStat == voidStatus) ? status.CheckValasStat : voidStatus;
                    status.PrepValasStat = (status.PrepValasStat == 0 || status.PrepValasStat == voidStatus) ? status.PrepValasStat : voidStatus;
                    status.PnyrhanValasStat = (status.PnyrhanValasStat == 0 || status.PnyrhanValasStat == voidStatus) ? status.PnyrhanValasStat : voidStatus;
                    trxLocalH.TrxLocalHStatus = status;
                    var uow = m_unitOfWorkFactory.Create();
                    LocalTransactionRepository.Update(trxLocalH);
                    uow.Commit();
                }
            }
        }

        /// <summary>
        /// Maps transaction number to "SELL" for the repository's locking sell list and to "BUY"
        /// for its locking buy list, both queried at the current time for the given office codes.
        /// Dictionary.Add throws if a number appears twice across the two lists. A null or empty
        /// list adds nothing.
        /// </summary>
        public Dictionary<string, string> TransCodes_LockingList(string[] Office_Codes)
        {
            Dictionary<string, string> Result = new Dictionary<string, string>();
            //Courier 
            var LockingCourier = LocalTransactionRepository.GetLockingTransactionSell(DateTime.Now, Office_Codes, false);

            //Counter
            var LockingCounter = LocalTransactionRepository.GetLockingTransactionBuy(DateTime.Now, Office_Codes, false);

            if (LockingCourier != null)
            {
                if (LockingCourier.Count > 0)
                {
                    foreach (TrxLocalH item in LockingCourier)
                    {
                        Result.Add(item.TrxNo, "SELL");
                    }
                }
            }

            if (LockingCounter != null)
            {
                if (LockingCounter.Count > 0)
                {
                    foreach (TrxLocalH item in LockingCounter)
                    {
                        Result.Add(item.TrxNo, "BUY");
                    }
                }
            }


            return Result;
        }

        /// <summary>
        /// Get Transaction Code List with Date Filter
        /// </summary>
        public Dictionary<string, string> TransCodes_LockingList_withDT(string[] Office_Codes, DateTime dt)
        {
            // Same mapping as TransCodes_LockingList, with the caller's date in place of the
            // current time.
            Dictionary<string, string> Result = new Dictionary<string, string>();
            //Courier 
            var LockingCourier = LocalTransactionRepository.GetLockingTransactionSell(dt, Office_Codes, false);

            //Counter
            var LockingCounter = LocalTransactionRepository.GetLockingTransactionBuy(dt, Office_Codes, false);

            if (LockingCourier != null)
            {
                if (LockingCourier.Count > 0)
                {
                    foreach (TrxLocalH item in LockingCourier)
                    {
                        Result.Add(item.TrxNo, "SELL");
                    }
                }
            }

            if (LockingCounter != null)
            {
                if (LockingCounter.Count > 0)
                {
                    foreach (TrxLocalH item in LockingCounter)
                    {
                        Result.Add(item.TrxNo, "BUY");
                    }
                }
            }


            return Result;
        }

        /// <summary>
        /// Same mapping without an office filter, using the repository's all-office locking queries
        /// at the current time.
        /// </summary>
        public Dictionary<string, string> TransCodes_AllLockingList()
        {
            Dictionary<string, string> Result = new Dictionary<string, string>();

            //Courier 
            var LockingCourier = LocalTransactionRepository.GetAllLockingTransactionSell(System.DateTime.Now);

            //Counter
            var LockingCounter = LocalTransactionRepository.GetAllLockingTransactionBuy(System.DateTime.Now);

            if (LockingCourier != null)
            {
                if (LockingCourier.Count > 0)
                {
                    foreach (TrxLocalH item in LockingCourier)
                    {
                        Result.Add(item.TrxNo, "SELL");
                    }
                }
            }
            if (LockingCounter != null)
            {
                if (LockingCounter.Count > 0)
                {
                    foreach (TrxLocalH item in LockingCounter)
                    {
                        Result.Add(item.TrxNo, "BUY");
                    }
                }
            }

            return Result;
        }

        /// <summary>
        /// Get List All Locking before date
        /// </summary>
        public Dictionary<string, string> TransCodes_AllLockingListByDate(DateTime LockingBefore)
        {
            // Same as TransCodes_AllLockingList, with LockingBefore passed in place of the current
            // time.
            Dictionary<string, string> Result = new Dictionary<string, string>();

            //Courier 
            var LockingCourier = LocalTransactionRepository.GetAllLockingTransactionSell(LockingBefore);

            //Counter
            var LockingCounter = LocalTransactionRepository.GetAllLockingTransactionBuy(LockingBefore);

            if (LockingCourier != null)
            {
                if (LockingCourier.Count > 0)
                {
                    foreach (TrxLocalH item in LockingCourier)
                    {
                        Result.Add(item.TrxNo, "SELL");
                    }
                }
            }
            if (LockingCounter != null)
            {
                if (LockingCounter.Count > 0)
                {
                    foreach (TrxLocalH item in LockingCounter)
                    {
                        Result.Add(item.TrxNo, "BUY");
                    }
                }
            }

            return Result;
        }

        /// <summary>
        /// Number of transactions for one customer, counted by the repository.
        /// </summary>
        public long CountTransCustId(long CustId)
        {
            return LocalTransactionRepository.GetCountTransactionByCustId(CustId);
        }

        /// <summary>
        /// Batch lookup for a list of transaction numbers.
        /// </summary>
        public IList<TrxLocalH> GetTransactionListByNo(List<string> _TrxNo)
        {
            return LocalTransactionRepository.GetTransactionListByNo(_TrxNo);
        }

        /// <summary>
        /// Returns one detail row by its id through the transaction repository.
        /// </summary>
        public TrxLocalD GetLocaldById(long id)
        {
            return LocalTransactionRepository.GetTrxLocalD(id);
        }
    }
}
