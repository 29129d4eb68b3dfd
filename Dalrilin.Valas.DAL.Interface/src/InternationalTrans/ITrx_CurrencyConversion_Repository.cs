/*
 * Declares data access for Trx_CurrencyConversion records, adding a lookup by transaction number
 * and generation of a new transaction number string.
 */
using Dalrilin.Valas.DomainModel.InternationalTrans;
using Dalrilin.DAL.Interface.Repositories;
using System.Linq.Expressions;

namespace Dalrilin.Valas.DAL.Interface.InternationalTrans
{
    public interface ITrx_CurrencyConversion_Repository : IRepository<Trx_CurrencyConversion>
    {
        Trx_CurrencyConversion GetTransByTrxNo(string TransNo);
        string GetNewTrxNo();
            
    }
}
