/*
 * Extends IRepository<TrxBNDropRequestReject> with a number generator and two single-record
 * lookups, each taking a code string.
 */
using Dalrilin.DAL.Interface.Repositories;
using Dalrilin.Valas.DomainModel;
using Dalrilin.Valas.DomainModel.LocalTransaction;

namespace Dalrilin.Valas.DAL.Interface.LocalTransaction
{
    public interface IBNDropRequestRejectRepository : IRepository<TrxBNDropRequestReject>
    {
        string GetNewReqNumber();
        TrxBNDropRequestReject GetBNDropReqCode(string code);
        TrxBNDropRequestReject GetRejectByBNCode(string code);
    }
}
