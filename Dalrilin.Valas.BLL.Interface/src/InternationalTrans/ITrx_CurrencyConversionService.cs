/*
 * Creates Trx_CurrencyConversion records and finds one by its transaction number.
 */
using Dalrilin.Valas.DomainModel.InternationalTrans;

namespace Dalrilin.Valas.BLL.Interface.InternationalTrans
{
    public interface ITrx_CurrencyConversionService
    {
        /// <summary>
        /// Passed by ref, so the implementation may reassign the caller's variable.
        /// </summary>
        void CreateCurrencyConversion(ref Trx_CurrencyConversion data);

        Trx_CurrencyConversion GetTransByTrxNo(string TrxNo);
    }
}
