/*
 * Declares data access for CurrRate_OverseasFee records: a full list, a list by range bounds and
 * currency code, and a single decimal fee for a Kurs_Valas value and currency code.
 */
using Dalrilin.Valas.DomainModel.CurrencyRate;
using Dalrilin.DAL.Interface.Repositories;
using System.Collections.Generic;
using System.Linq.Expressions;

namespace Dalrilin.Valas.DAL.Interface.CurrencyRate
{
    public interface ICurrRateOverseasFeeRepository : IRepository<CurrRate_OverseasFee>
    {
        IList<CurrRate_OverseasFee> GetCurrRateOverseasFeeAllList();
        IList<CurrRate_OverseasFee> GetCurrRateOverseasFeeListByRange(long RangeFrom, long RangeTo, string Curr_Code);
        decimal GetOverseasFeeByVal(long Kurs_Valas, string Curr_Code);
    }
}
