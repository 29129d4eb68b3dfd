/*
 * Creates a TTUpdateRate entry from a currency code alone, and removes one given the whole object.
 */
using Dalrilin.Valas.DomainModel.CurrencyRate;

namespace Dalrilin.Valas.BLL.Interface.CurrencyRate
{
    public interface ITTUpdateRateService
    {
        void CreateReadyUpdateTT(string CurrCode);

        void RemoveReadyUpdateTT(TTUpdateRate ttUPdateRate);
    }
}
