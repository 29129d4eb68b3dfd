/*
 * Repository contract for Trx_Fee that adds number generation, a full list, single lookups by trx
 * code or parent trx code, and a batch lookup by a list of trx numbers.
 */
using Dalrilin.DAL.Interface.Repositories;
using Dalrilin.Valas.DomainModel.LocalTransaction;
using System.Collections.Generic;

namespace Dalrilin.Valas.DAL.Interface.LocalTransaction
{
    public interface ITrxFeeRepository : IRepository<Trx_Fee>
    {
        string GetNewReqNumber();
        List<Trx_Fee> GetAllFee();
        Trx_Fee GetFeeByTrxCode(string trxCode);
        Trx_Fee GetFeeByParentTrxCode(string trxCode);
        IList<Trx_Fee> GetListFeeByTrxNo(List<string> trxNo);
    }
}
