/*
 * Reads overseas fee rows that tie a currency code to an inclusive numeric range and a fee,
 * listing them, finding ranges that overlap a span, or looking up the fee for one value.
 */
namespace Dalrilin.Valas.DAL.CurrencyRate
{
    using System.Collections.Generic;
    using System.Linq;
    using Dalrilin.DAL;
    using Dalrilin.DAL.Interface.Repositories;
    using Dalrilin.DAL.Repositories;
    using Dalrilin.Valas.DAL.DBContext;
    using Dalrilin.Valas.DAL.Interface.CurrencyRate;
    using Dalrilin.Valas.DomainModel.CurrencyRate;
    using Unity;

    public class CurrRateOverseasFeeRepository : BaseRepository<CurrRate_OverseasFee>, ICurrRateOverseasFeeRepository, IRepository<CurrRate_OverseasFee>
    {
        private ValasContext context;

        public CurrRateOverseasFeeRepository([Dependency("ValasContext")] IDbContext dbContext)
            : base(dbContext)
        {
            context = (ValasContext)dbContext;
        }

        public IList<CurrRate_OverseasFee> GetCurrRateOverseasFeeAllList()
        {
            var result = context.CurrRateOverseasFees.OrderBy(x => x.Curr_Range_From).ToList();

            return result;
        }

        public IList<CurrRate_OverseasFee> GetCurrRateOverseasFeeListByRange(long RangeFrom, long RangeTo, string Curr_Code)
        {
            // Bounds are inclusive on both sides, and the four tests together catch any overlap,
            // including a stored range lying wholly inside the span; with a stored range of 100 to
            // 200, the spans 150–300, 50–400 and 200–300 all match, while 201–300 does not.
            var result = context.CurrRateOverseasFees.Where(x => x.Curr_Code == Curr_Code &&
            ((RangeFrom >= x.Curr_Range_From && RangeFrom <= x.Curr_Range_To) ||
            (RangeTo >= x.Curr_Range_From && RangeTo <= x.Curr_Range_To) ||
            (x.Curr_Range_From >= RangeFrom && x.Curr_Range_From <= RangeTo) ||
            (x.Curr_Range_To >= RangeFrom && x.Curr_Range_To <= RangeTo))).ToList();

            return result;
        }

        public decimal GetOverseasFeeByVal(long Kurs_Valas, string Curr_Code)
        {
            // Returns 0 when no range for the currency holds the value, since FirstOrDefault then
            // yields the decimal default.
            var result = context.CurrRateOverseasFees
                .Where(x => x.Curr_Code == Curr_Code && (Kurs_Valas >= x.Curr_Range_From && Kurs_Valas <= x.Curr_Range_To))
                .Select(x => x.Fees).FirstOrDefault();
            
            return result;
        }
    }
}
