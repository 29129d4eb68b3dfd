/*
 * Repository contract for Underlyings_Detail that adds a list of details by HeaderId and a single
 * detail by its TrxNo string.
 */
using Dalrilin.DAL.Interface.Repositories;
using Dalrilin.Valas.DomainModel.Underlying;
using System.Collections.Generic;

namespace Dalrilin.Valas.DAL.Interface.Underlying
{
    public interface IUnderlyingDetailRepository : IRepository<Underlyings_Detail>
    {
        List<Underlyings_Detail> GetDetailByUnderlyingId(long HeaderId);
        Underlyings_Detail GetDetailTrxNo(string TrxNo);
    }
}
