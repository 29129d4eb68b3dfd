/*
 * Declares gross-profit queries for one office, either over a date range or for a single date.
 * They return SummaryValas_OfficeGrossProfit rows or GrossProfitDetail rows. The report and
 * single-date members take StockOffice_ByStatement rows as input, together with RekapData and
 * SelisihData lists. GetReport_GrossProfit3 takes a single decimal in place of those two lists.
 */
using System;
using System.Collections.Generic;
using Dalrilin.CommBus.ACCMT.DomainModel;
using Dalrilin.Valas.DomainModel;
using Dalrilin.Valas.DomainModel.LocalTransaction;

namespace Dalrilin.Valas.BLL.Interface.LocalTransaction
{
    public interface ISummaryValas_OfficeGrossProfitService
    {
        IList<SummaryValas_OfficeGrossProfit> GetGrossProfit(DateTime tglrequest_from, DateTime tglrequest_to, string kodeoffice);

        /// <summary>
        /// This has the same parameter list and return type as GetReport_GrossProfit2 below.
        /// </summary>
        IList<GrossProfitDetail> GetReport_GrossProfit(List<StockOffice_ByStatement> todayrekapvalas, DateTime tglrequest_from, DateTime tglrequest_to, string kodeoffice, List<RekapData> RekapsIDR, List<SelisihData> RekapSelisih);

        IList<GrossProfitDetail> GetReport_GrossProfit2(List<StockOffice_ByStatement> todayrekapvalas, DateTime tglrequest_from, DateTime tglrequest_to, string kodeoffice, List<RekapData> RekapsIDR, List<SelisihData> RekapSelisih);

        IList<GrossProfitDetail> GetReport_GrossProfit3(List<StockOffice_ByStatement> todayrekapvalas, DateTime tglrequest_from, DateTime tglrequest_to, string kodeoffice, decimal rekapidrtoday);

        /// <summary>
        /// GetTodayGrossProfit and GetGrossProfit_withDT share one signature and return a single
        /// GrossProfitDetail for one date.
        /// </summary>
        GrossProfitDetail GetTodayGrossProfit(DateTime tglGrossprofit, List<StockOffice_ByStatement> todayrekapvalas, string kodeoffice, List<RekapData> RekapsIDR, List<SelisihData> RekapSelisih);

        GrossProfitDetail GetGrossProfit_withDT(DateTime tglGrossprofit, List<StockOffice_ByStatement> todayrekapvalas, string kodeoffice, List<RekapData> RekapsIDR, List<SelisihData> RekapSelisih);
    }
}
