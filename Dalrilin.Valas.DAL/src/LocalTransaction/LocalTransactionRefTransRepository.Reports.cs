using Dalrilin.Valas.DomainModel;
using Dalrilin.Valas.DomainModel.LocalTransaction;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Dalrilin.Valas.DAL.LocalTransaction
{
    /// <summary>
    /// New deals of an office, and its deals per line by their OK flag (TrxLocalHStatus.IsOk
    /// 1 = OK, anything else = not OK).
    /// </summary>
    public partial class LocalTransactionRefTransRepository
    {
        /// <summary>
        /// Lines of the office's deals that are not void and still new at the front desk, each with
        /// its deal number, type and payment method. NewDealList carries a TrxLocalD, so each
        /// RefTrans line is copied into one (not attached to the context).
        /// </summary>
        public List<NewDealList> GetListNewDeal(string OfficeCode)
        {
            int newstatus = (int)TrxDeskStatuses.NewTrx;
            var lines = context.TrxLocalDRefTrans
                .Where(d => d.TrxLocalH.TrxOfficeCode == OfficeCode && d.TrxLocalH.TrxLocalHStatus.IsVoid == false
                    && d.TrxLocalH.TrxLocalHStatus.FrontdeskStat == newstatus)
                .Select(d => new { d, d.TrxLocalH.TrxNo, d.TrxLocalH.TrxTypeCode, d.TrxLocalH.TrxPaymentMethod }).ToList();
            return lines.Select(x => new NewDealList
            {
                DetailTrans = new TrxLocalD
                {
                    TrxLocalDId = x.d.TrxLocalDId,
                    TrxLocalHId = x.d.TrxLocalHId,
                    CurrCode = x.d.CurrCode,
                    BaseCurrCode = x.d.BaseCurrCode,
                    BankNoteCond = x.d.BankNoteCond,
                    BankNoteCondId = x.d.BankNoteCondId,
                    BNCondRate = x.d.BNCondRate,
                    QTY = x.d.QTY,
                    BuySellAmount = x.d.BuySellAmount,
                    Rate = x.d.Rate,
                    TrxRate = x.d.TrxRate,
                    SubAmount = x.d.SubAmount
                },
                TrxNo = x.TrxNo,
                TransType = x.TrxTypeCode,
                PaymentMethod = x.TrxPaymentMethod
            }).ToList();
        }

        public IList<DailyTransactionMain> GetOfficeTransactionBuySellSearchTidakOK(DateTime dtfrom, DateTime dtto, string officeCode)
        {
            return GetOfficeTransactionBuySellByOk(dtfrom, dtto, officeCode, false);
        }

        public IList<DailyTransactionMain> GetOfficeTransactionBuySellSearchOK(DateTime dtfrom, DateTime dtto, string officeCode)
        {
            return GetOfficeTransactionBuySellByOk(dtfrom, dtto, officeCode, true);
        }

        /// <summary>
        /// One row per line of the office's deals that are not void, dated from dtfrom to dtto (both
        /// inclusive); the amount is the line's SubAmount.
        /// </summary>
        private IList<DailyTransactionMain> GetOfficeTransactionBuySellByOk(DateTime dtfrom, DateTime dtto, string officeCode, bool isOk)
        {
            int okstatus = 1;
            List<DailyTransactionMain> rows = context.TrxLocalDRefTrans
                .Where(d => d.TrxLocalH.TrxOfficeCode == officeCode && d.TrxLocalH.TrxDt >= dtfrom && d.TrxLocalH.TrxDt <= dtto
                    && d.TrxLocalH.TrxLocalHStatus.IsVoid == false && (d.TrxLocalH.TrxLocalHStatus.IsOk == okstatus) == isOk)
                .Select(d => new DailyTransactionMain
                {
                    TrxLocalHId = d.TrxLocalHId,
                    TrxDetilId = d.TrxLocalDId,
                    Trx_No = d.TrxLocalH.TrxNo,
                    Trx_Amount = d.SubAmount ?? 0,
                    TrxTypeCode = d.TrxLocalH.TrxTypeCode,
                    TglTrans = d.TrxLocalH.TrxDt
                }).ToList();
            foreach (DailyTransactionMain row in rows)
            {
                row.TglTransFormat = string.Format("{0:dd-MM-yyyy}", row.TglTrans);
            }
            return rows;
        }
    }
}
