/*
 * Reads SummaryValas_OfficeGrossProfit rows for one office whose DtmCrt falls in a date range,
 * querying the ValasContext that Unity injects, which the base repository also receives.
 */
using Dalrilin.DAL;
using Dalrilin.DAL.Repositories;
using Dalrilin.Valas.DAL.Interface.LocalTransaction;
using Dalrilin.Valas.DAL.DBContext;
using Dalrilin.Valas.DomainModel;
using Dalrilin.Valas.DomainModel.LocalTransaction;
using System;
using System.Collections.Generic;
using System.Linq;
using Unity;

namespace Dalrilin.Valas.DAL.LocalTransaction
{
    public class SummaryValas_OfficeGrossProfitRepository : BaseRepository<SummaryValas_OfficeGrossProfit>, ISummaryValas_OfficeGrossProfitRepository
    {
        private ValasContext context;
        /// <summary>
        /// Unity resolves the IDbContext registered under the name "ValasContext"; the cast throws
        /// InvalidCastException if that registration yields another context type.
        /// </summary>
        public SummaryValas_OfficeGrossProfitRepository([Dependency("ValasContext")] IDbContext dbContext) : base(dbContext)
        {
            context = ((ValasContext)dbContext);
        }
        public IList<SummaryValas_OfficeGrossProfit> GetGrossProfitSearch_List(DateTime dtdari, DateTime dtsampai, string officecode)
        {
            IList<SummaryValas_OfficeGrossProfit> items = null;
            // With the inclusive comparison below, adding a day admits the whole end day: dtsampai
            // at day E 00:00 takes rows up to and including E+1 00:00.
            dtsampai = dtsampai.AddDays(1);
            var query = from grossprofit in this.context.SummaryValas_OfficeGrossProfits
                        where (grossprofit.OfficeCode == officecode && grossprofit.DtmCrt >= dtdari && grossprofit.DtmCrt <= dtsampai)
                        select grossprofit;

            // ToList runs the query here, not when the caller enumerates.
            items = query.ToList();
            return items;
        }
        public List<IDRPositionDetail> GetPositionIDRSearch_List(DateTime dtdari, DateTime dtsampai, string officecode)
        {
            List<IDRPositionDetail> items = null;
            return items;
        }
    }
}
