/*
 * Extends IRepository<TrxBNDropReceiveHistory> with a string number generator and a lookup that
 * returns one record for a code.
 */
using Dalrilin.DAL.Interface.Repositories;
using Dalrilin.Valas.DomainModel;
using Dalrilin.Valas.DomainModel.LocalTransaction;

namespace Dalrilin.Valas.DAL.Interface.LocalTransaction
{
    public interface IBNDropReceiveHistoryRepository : IRepository<TrxBNDropReceiveHistory>
    {
        string GetNewReqNumber();
        TrxBNDropReceiveHistory GetHistoryByBnCode(string code);
    }
}
