/*
 * Saves currency-conversion transactions under a transaction number drawn from the repository, and
 * fetches a single transaction back by that number.
 */
using Unity;
using Dalrilin.BLL;
using Dalrilin.DAL.Interface.UnitOfWork;
using Dalrilin.Valas.BLL.Interface.InternationalTrans;
using Dalrilin.Valas.DAL.Interface.InternationalTrans;
using Dalrilin.Valas.DomainModel.InternationalTrans;
using Dalrilin.Exception;
using System.ComponentModel.DataAnnotations;
using System.Transactions;

namespace Dalrilin.Valas.BLL.InternationalTrans
{
    public class Trx_CurrencyConversionService : PagingService, ITrx_CurrencyConversionService
    {
        private readonly IUnitOfWorkFactory m_unitOfWorkFactory;
        private readonly ITrx_CurrencyConversion_Repository m_Trx_CurrencyConversion_Repository;

        public Trx_CurrencyConversionService(
           [Dependency("ValasContextUoW")]
            IUnitOfWorkFactory unitOfWorkFactory,
            ITrx_CurrencyConversion_Repository _CurrencyConversion_Repository
        )
        {
            m_unitOfWorkFactory = unitOfWorkFactory;
            m_Trx_CurrencyConversion_Repository = _CurrencyConversion_Repository;
        }

        /// <summary>
        /// Create CurrencyConversion Transactions
        /// </summary>
        /// <param name="data">CurrencyConversion transaction to create</param>
        public void CreateCurrencyConversion(ref Trx_CurrencyConversion data)
        {
            IUnitOfWork uow = m_unitOfWorkFactory.Create();

            string TrxNo = m_Trx_CurrencyConversion_Repository.GetNewTrxNo();
            // The number is written onto data before Create, so the inserted record carries it.
            // Because data is passed by ref and changed in place, the caller holds the new TRX_NO
            // after the call and can pass it to GetTransByTrxNo.
            data.TRX_NO = TrxNo;
            
            m_Trx_CurrencyConversion_Repository.Create(data);

            uow.Commit();
            
        }

        public Trx_CurrencyConversion GetTransByTrxNo(string TrxNo)
        {
            Trx_CurrencyConversion Data = m_Trx_CurrencyConversion_Repository.GetTransByTrxNo(TrxNo);
            return Data;
        }
    }
}
