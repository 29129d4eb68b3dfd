/*
 * Repository contract for SummaryValas_OfficeGrossProfit rows with one search method taking a
 * dtdari/dtsampai date pair and an office code.
 */
using Dalrilin.DAL.Interface.Repositories;
using Dalrilin.Valas.DomainModel.LocalTransaction;
using System;
using System.Collections.Generic;

namespace Dalrilin.Valas.DAL.Interface.LocalTransaction
{
    public interface ISummaryValas_OfficeGrossProfitRepository : IRepository<SummaryValas_OfficeGrossProfit>
    {
        IList<SummaryValas_OfficeGrossProfit> GetGrossProfitSearch_List(DateTime dtdari, DateTime dtsampai, string officecode);
    }
}
