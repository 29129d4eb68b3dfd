/*
 * Declares data access for HistCurrRateCustLevel history records, adding to IRepository an untyped
 * IQueryable over them and a full typed list.
 */
using Dalrilin.Valas.DomainModel.CurrencyRate;
using Dalrilin.DAL.Interface.Repositories;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;

namespace Dalrilin.Valas.DAL.Interface.CurrencyRate
{
    public interface IHistCurrRateCustLevelRepository : IRepository<HistCurrRateCustLevel>
    {
        IQueryable GetHistCurrRateCustLevelList();
        IList<HistCurrRateCustLevel> GetHistCurrRateCustLevelAllList();
    }
}
