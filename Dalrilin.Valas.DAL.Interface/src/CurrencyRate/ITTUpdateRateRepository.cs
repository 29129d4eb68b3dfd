/*
 * Declares data access for TTUpdateRate records, adding a query by currency code and a removal
 * call that takes one entry.
 */
using Dalrilin.Valas.DomainModel.CurrencyRate;
using Dalrilin.DAL.Interface.Repositories;
using System.Collections.Generic;
using System.Linq.Expressions;

namespace Dalrilin.Valas.DAL.Interface.CurrencyRate
{
    public interface ITTUpdateRateRepository : IRepository<TTUpdateRate>
    {
        IList<TTUpdateRate> GetCurrCodeExistToday(string currcode);
        void RemoveCurrCodeExistToday(TTUpdateRate ttupdateRate);
    }
}
