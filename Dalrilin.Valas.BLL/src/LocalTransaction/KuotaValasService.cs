/*
 * Saves local foreign-currency buy and sell transactions together with their quota rows, and looks
 * quota rows up by reference id. CreateKuotaValas first rejects a duplicate timestamp on either
 * side. Then, for each side present, it assigns a new transaction number, builds a fresh status
 * record, pulls a past transaction date up to now, and inserts the side's quota rows and then its
 * header. It commits everything in one unit of work at the end. CreateVoidKuotaValas stores a
 * single quota row in its own unit of work.
 */
using System;
using System.Collections.Generic;
using Dalrilin.BLL;
using Dalrilin.DAL.Interface.UnitOfWork;
using Dalrilin.Valas.BLL.Interface.LocalTransaction;
using Dalrilin.Valas.DAL.Interface.LocalTransaction;
using Dalrilin.Valas.DomainModel.LocalTransaction;
using System.ComponentModel.DataAnnotations;
using Dalrilin.Exception;
using Unity;

namespace Dalrilin.Valas.BLL.LocalTransaction
{
    public class KuotaValasService : PagingService, IKuotaValasService
    {
        private readonly IUnitOfWorkFactory m_unitOfWorkFactory;
        private readonly ILocalTransactionRepository LocalTransactionRepository;
        private readonly IBNSentReceiveRepository BNSentRecvRepository;
        private readonly IKuotaValasRepository KuotaValasRepository;

        public KuotaValasService([Dependency("ValasContextUoW")] IUnitOfWorkFactory unitOfWorkFactory,
            ILocalTransactionRepository _localTransactionRepository,
            IBNSentReceiveRepository _BNSentRecvRepository,
            IKuotaValasRepository _KuotaValasRepository
            )
        {
            m_unitOfWorkFactory = unitOfWorkFactory;
            LocalTransactionRepository = _localTransactionRepository;
            BNSentRecvRepository = _BNSentRecvRepository;
            KuotaValasRepository = _KuotaValasRepository;
        }

        public KuotaValas FindByRefId(long RefId)
        {
            // Returns the repository's match as it is; no check for a missing row is made here.
            KuotaValas KuotaValas = KuotaValasRepository.FindByRefId(RefId);

            return KuotaValas;
        }

        //JIRA CDD-91 amandemen validation maksimal jumlah transaksi
        public void CreateVoidKuotaValas(KuotaValas data)
        {
            // Stores the row as given, with no duplicate or quota check.
            var unitOfWork = m_unitOfWorkFactory.Create();
            KuotaValasRepository.Create(data);
            unitOfWork.Commit();

        }

        //JIRA CDD-91 amandemen validation maksimal jumlah transaksi
        public void CreateKuotaValas(ref TrxLocalH WeBuy, ref TrxLocalH WeSell, bool HasBuyTrans, bool HasSellTrans
            , int Shift, string timeStamp_buy, string timeStamp_sell
            , List<KuotaValas> datakvbuy, List<KuotaValas> datakvsell)
        {
            var unitOfWork = m_unitOfWorkFactory.Create();
            // Today's date is captured once as a yyyyMMdd string and is shared by the date checks
            // of both sides below.
            string strdatenow = string.Format("{0:yyyyMMdd}", DateTime.Now);


            // Both duplicate checks run before any write, so a repeated sell timestamp also stops
            // the buy side from being saved. The error carries the message Duplikasi Data and is
            // thrown as built by HandleBusinessValidation.
            if (HasBuyTrans)
                if (LocalTransactionRepository.ExistTransaction(timeStamp_buy))
                {
                    List<ValidationResult> errorList = new List<ValidationResult>();
                    errorList.Add(new ValidationResult("Duplikasi Data"));
                    throw ExceptionHandling.HandleBusinessValidation(errorList);
                }

            if (HasSellTrans)
                if (LocalTransactionRepository.ExistTransaction(timeStamp_sell))
                {
                    List<ValidationResult> errorList = new List<ValidationResult>();
                    errorList.Add(new ValidationResult("Duplikasi Data"));
                    throw ExceptionHandling.HandleBusinessValidation(errorList);
                }

            if (HasBuyTrans)
            {
                // Each side gets a fresh TrxLocalHStatus that replaces any status the caller
                // attached. The buy status sets FrontdeskStat, while the sell status below also
                // sets PrepValasStat to 1.
                WeBuy.TrxNo = LocalTransactionRepository.GetNewReqNumber_WeBuyBN();
                WeBuy.TrxLocalHStatus = new TrxLocalHStatus(); 
                WeBuy.TrxLocalHStatus.FrontdeskStat = 1;
                WeBuy.TrxLocalHStatus.ShiftType = Shift;
                WeBuy.TrxLocalHStatus.IsChangeShift = 0;
                WeBuy.TrxLocalHStatus.IdAsalDana = WeBuy.AsalDanaId;
                WeBuy.TrxLocalHStatus.IdTujuanTrans = WeBuy.TujuanTransaksiId; // JIRA CDD-91 amandemen penambahan data tujuan transaksi
                WeBuy.TimeStampGuid = timeStamp_buy;

                // Dates are compared as eight-digit integers. A TrxDt from the previous day gives
                // a smaller number than strdatenow and is replaced with the current time; today's
                // date or a later date is kept unchanged.
                int intusertimestamp = int.Parse(string.Format("{0:yyyyMMdd}", WeBuy.TrxDt));
                if (intusertimestamp < int.Parse(strdatenow))
                {
                    WeBuy.TrxDt = DateTime.Now;
                }

                // Quota rows are created before the header, and datakvbuy is only read when
                // HasBuyTrans is true.
                foreach (KuotaValas data in datakvbuy)
                {
                    KuotaValasRepository.Create(data);
                }

                LocalTransactionRepository.Create(WeBuy);
            }

            if (HasSellTrans)
            {
                WeSell.TrxNo = LocalTransactionRepository.GetNewReqNumber_WeSellBN();
                WeSell.TrxLocalHStatus = new TrxLocalHStatus();
                WeSell.TrxLocalHStatus.PrepValasStat = 1;
                WeSell.TrxLocalHStatus.FrontdeskStat = 1;
                WeSell.TrxLocalHStatus.ShiftType = Shift;
                WeSell.TrxLocalHStatus.IsChangeShift = 0;
                WeSell.TrxLocalHStatus.IdAsalDana = WeSell.AsalDanaId;
                WeSell.TrxLocalHStatus.IdTujuanTrans = WeSell.TujuanTransaksiId; // JIRA CDD-91 amandemen penambahan data tujuan transaksi
                WeSell.TimeStampGuid = timeStamp_sell;

                int intusertimestamp = int.Parse(string.Format("{0:yyyyMMdd}", WeSell.TrxDt));
                if (intusertimestamp < int.Parse(strdatenow))
                {
                    WeSell.TrxDt = DateTime.Now;
                }

                foreach (KuotaValas data in datakvsell)
                {
                    KuotaValasRepository.Create(data);
                }

                LocalTransactionRepository.Create(WeSell);
            }
            // The single commit covers both sides. After it, the caller's WeBuy and WeSell objects
            // carry the assigned TrxNo, status, TimeStampGuid and any adjusted TrxDt.
            unitOfWork.Commit();
        }
    }
}
