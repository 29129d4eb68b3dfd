/*
 * Stores EOD_GrossProfit entries and reads them back by a yyyymm string, or lists office strings
 * for a yyyymmdd string.
 */
using System.Collections.Generic;
using Dalrilin.Valas.DomainModel.LocalTransaction;

namespace Dalrilin.Valas.BLL.Interface.LocalTransaction
{
    public interface IEODGrossProfitService
    {
        void CreateNewEODGrossProfit(EOD_GrossProfit TodayGrossProfit);

        List<string> OfficeBeenProcessList(string yyyymmdd);

        List<EOD_GrossProfit> GetEODGrossProfit(string yyyymm);
    }
}
