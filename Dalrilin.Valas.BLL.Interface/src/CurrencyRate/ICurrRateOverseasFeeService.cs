/*
 * Declares the service for CurrRate_OverseasFee rows: lookup by id, all rows, create, update, and
 * a decimal fee obtained for a currency code and a rate value.
 */
using System.Collections.Generic;
using Dalrilin.Valas.DomainModel.CurrencyRate;

namespace Dalrilin.Valas.BLL.Interface.CurrencyRate
{
    public interface ICurrRateOverseasFeeService
    {
        CurrRate_OverseasFee GetCurrRateOverseasFeeById(long id);

        IList<CurrRate_OverseasFee> GetCurrAllOverseasFee();

        void CreateNewOverseasFee(CurrRate_OverseasFee data);

        void UpdateOverseasFee(CurrRate_OverseasFee data);

        decimal GetOverseasFeeByVal(string curr_code, decimal kurs_val);
    }
}
