/*
 * Declares data access for CurrRateBoundary records on top of IRepository: an untyped IQueryable,
 * a full typed list, and a list filtered by a customer level code string.
 */
using Dalrilin.Valas.DomainModel.CurrencyRate;
using Dalrilin.DAL.Interface.Repositories;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;

namespace Dalrilin.Valas.DAL.Interface.CurrencyRate
{
    public interface ICurrRateBoundaryRepository : IRepository<CurrRateBoundary>
    {
        IQueryable GetCurrRateBoundaryList();
        IList<CurrRateBoundary> GetCurrRateBoundaryAllList();
        IList<CurrRateBoundary> GetListByCustLvlCode(string custlvlcode);
    }
}
