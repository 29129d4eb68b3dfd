/*
 * Declares data access for Trx_RcAmountReal records: a list selected by an integer type, a single
 * record by reference number, and a new transaction code string.
 */
using Dalrilin.Valas.DAL.Interface.InternationalTrans;
using Dalrilin.Valas.DomainModel.InternationalTrans;
using Dalrilin.DAL.Interface.Repositories;
using System.Collections.Generic;
using System.Linq.Expressions;

namespace Dalrilin.Valas.DAL.Interface.InternationalTrans
{
    public interface ITrx_RcAmountReal_Repository : IRepository<Trx_RcAmountReal>
    {
        List<Trx_RcAmountReal> GetListAmountReal(int type);
        Trx_RcAmountReal GetListAmountRealByOverseas(string RefNo);

        string GetNewReqNumber_TrxCode();
    }
}
