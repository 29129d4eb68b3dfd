/*
 * Serves adjustment records from the TrxBN_Adjustments set. GetNewReqNumber builds an adjustment
 * code that no stored row uses yet. The list methods filter by a set of codes, by creation-date
 * range with a code fragment, or by date range for IDR rows of one customer. Each query runs
 * immediately through ToList.
 */
using Unity;
using Dalrilin.DAL;
using Dalrilin.DAL.Interface.Repositories;
using Dalrilin.DAL.Repositories;
using Dalrilin.Valas.DAL.DBContext;
using Dalrilin.Valas.DAL.Interface.LocalTransaction;
using Dalrilin.Valas.DomainModel.LocalTransaction;
using System;
using System.Data;
using System.Linq;
using System.Collections.Generic;

namespace Dalrilin.Valas.DAL.LocalTransaction
{
    public class BNAdjustmentRepository : BaseRepository<TrxBN_Adjustment>, IBNAdjustmentRepository
    {
        private ValasContext context;
        public BNAdjustmentRepository([Dependency("ValasContext")]IDbContext dbContext) : base(dbContext)
        {
            this.context = (ValasContext)dbContext;
        }

        public String GetNewReqNumber()
        {
            Int32 minValue = 1;
            Int32 maxValue = 999;
            Random randomObject = new Random();
            // The suffix is 1 to 998 because Next excludes its upper bound. The loop below
            // re-reads the clock and draws again until Adjustment_Code is free, giving codes such
            // as ABN, a 14-digit timestamp and 305.
            Int32 randomInt = randomObject.Next(minValue, maxValue);
            String currentDates = String.Format("ABN{0}", String.Format("{0:yyyyMMddHHmmss}", DateTime.Now));
            String reqno_max = String.Format("{0}{1}", currentDates, randomInt);
            String val = context.TrxBN_Adjustments.Where(x => x.Adjustment_Code.Equals(reqno_max)).Select(p => p.Adjustment_Code).FirstOrDefault();
            while (!String.IsNullOrEmpty(val))
            {
                randomInt = randomObject.Next(minValue, maxValue);
                currentDates = String.Format("ABN{0}", String.Format("{0:yyyyMMddHHmmss}", DateTime.Now));
                reqno_max = String.Format("{0}{1}", currentDates, randomInt);
                val = context.TrxBN_Adjustments.Where(x => x.Adjustment_Code.Equals(reqno_max)).Select(p => p.Adjustment_Code).FirstOrDefault();
            }

            return reqno_max;
        }

        public IList<TrxBN_Adjustment> GetBNAdjustment_List()
        {
            return context.TrxBN_Adjustments.ToList();
        }

        public IList<TrxBN_Adjustment> GetBNAdjustment_List_BY_AdjCode(List<string> Inquiry)
        {
            IList<TrxBN_Adjustment> bn_adjustment = null;
            // Contains on the list becomes an IN filter, so codes absent from the table are simply
            // not returned.
            var query = context.TrxBN_Adjustments.Where(req_bn => Inquiry.Contains(req_bn.Adjustment_Code));
            bn_adjustment = query.ToList();

            return bn_adjustment.ToList();
        }

        public IList<TrxBN_Adjustment> GetAdjustmentSearch_List(DateTime dtdari, DateTime dtsampai, string code_adjustment)
        {
            IList<TrxBN_Adjustment> adjustment = null;
            // Moving the upper bound one day later lets a date-only dtsampai cover its whole day:
            // a bound at midnight of day D becomes midnight of D+1, so rows stamped during day D
            // pass the filter.
            dtsampai = dtsampai.AddDays(1);
            // Adjustment_Code.Contains matches the fragment anywhere in the code.
            var query = context.TrxBN_Adjustments.Where(req_bn => req_bn.DtmCrt >= dtdari && req_bn.DtmCrt <= dtsampai && req_bn.Adjustment_Code.Contains(code_adjustment));
            adjustment = query.ToList();

            return adjustment.ToList();
        }

        public IList<TrxBN_Adjustment> GetAdjustmentSearch_ListIdr(DateTime dtdari, DateTime dtsampai,string CifNumber)
        {
            IList<TrxBN_Adjustment> adjustment = null;
            dtsampai = dtsampai.AddDays(1);
            // Curr_Code is fixed to IDR and the CIF must match exactly.
            var query = context.TrxBN_Adjustments.Where(req_bn => req_bn.DtmCrt >= dtdari && req_bn.DtmCrt <= dtsampai && req_bn.Curr_Code == "IDR"  && req_bn.CIFNumber == CifNumber);
            adjustment = query.ToList();

            return adjustment.ToList();
        }
    }
}
