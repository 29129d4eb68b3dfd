/*
 * Declares the service for CurrRateBoundary rows: a paged list, all rows, rows for a
 * customer-level code, lookup by id, and create, update and delete.
 */
using System.Collections.Generic;
using Dalrilin.BLL;
using Dalrilin.Valas.DomainModel.CurrencyRate;

namespace Dalrilin.Valas.BLL.Interface.CurrencyRate
{
    public interface ICurrRateBoundaryService
    {
        PagerModel GetCurrRateBoundaryList(PagerDataRequest request);

        IList<CurrRateBoundary> GetCurrRateBoundaryAllList();

        /// <summary>
        /// Filters by a string code, unlike the long id used by the lookup below.
        /// </summary>
        IList<CurrRateBoundary> GetListByCustLvlCode(string _custlvlcode);

        CurrRateBoundary GetCurrRateBoundaryById(long id);

        void CreateCurrRateBoundary(CurrRateBoundary currRateBoundary);

        void UpdateCurrRateBoundary(CurrRateBoundary currRateBoundary);

        void DeleteCurrRateBoundary(CurrRateBoundary currRateBoundary);
    }
}
