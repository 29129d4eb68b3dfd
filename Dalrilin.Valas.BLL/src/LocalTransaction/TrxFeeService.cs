/*
 * Reads and writes Trx_Fee records through ITrxFeeRepository. Lookups go straight to the
 * repository: all fees, fees for a list of transaction numbers, or one fee by code or by parent
 * code. Updates run inside a unit of work from the "ValasContextUoW" factory. CreateFee draws a
 * new Trx_Code, saves the record, and retries once with a random suffix when the save fails with a
 * unique constraint message. If the record's Id is still 0 afterwards, it throws a business
 * validation exception; otherwise it commits again and returns the record.
 */
using System;
using System.Collections.Generic;
using Dalrilin.BLL;
using Dalrilin.Valas.BLL.Interface.LocalTransaction;
using Dalrilin.Valas.DomainModel.LocalTransaction;
using Dalrilin.Exception;
using Dalrilin.DAL.Interface.UnitOfWork;
using Dalrilin.Valas.DAL.Interface.LocalTransaction;
using System.ComponentModel.DataAnnotations;
using Unity;
using Dalrilin.Valas.DAL.Interface;
using Dalrilin.DAL.Interface.Repositories;

namespace Dalrilin.Valas.BLL.LocalTransaction
{
    public class TrxFeeService : PagingService, ITrxFeeService
    {
        private readonly IUnitOfWorkFactory m_unitOfWorkFactory;
        private readonly IBNLentStatusRepository m_BNLentStatusRepository;
        private readonly ITrxFeeRepository m_trxFeeRepository;

        /// <summary>
        /// The factory is resolved by name and the fee repository by type; m_BNLentStatusRepository
        /// is never assigned here.
        /// </summary>
        public TrxFeeService([Dependency("ValasContextUoW")]IUnitOfWorkFactory unitOfWorkFactory, ITrxFeeRepository _trxFeeRepository)
        {
            m_unitOfWorkFactory = unitOfWorkFactory;
            m_trxFeeRepository = _trxFeeRepository;
        }

        #region ITrxFeeService Members


        public List<Trx_Fee> GetAllFee()
        {
            return m_trxFeeRepository.GetAllFee();
        }

        /// <summary>
        /// Returns the fees whose transaction numbers appear in the given list.
        /// </summary>
        public IList<Trx_Fee> GetAllFeeByTrxNo(List<string> TrxNo)
        {
            return m_trxFeeRepository.GetListFeeByTrxNo(TrxNo);
        }
        public Trx_Fee GetAllFeeByTrxCode(string TrxCode)
        {
            return m_trxFeeRepository.GetFeeByTrxCode(TrxCode);
        }

        /// <summary>
        /// Looks a fee up by the code of its parent transaction.
        /// </summary>
        public Trx_Fee GetFeeByParentTrxCode(string TrxCode)
        {
            return m_trxFeeRepository.GetFeeByParentTrxCode(TrxCode);
        }

        public Trx_Fee CreateFee(Trx_Fee data)
        {
            IUnitOfWork uow = m_unitOfWorkFactory.Create();
            // create trx number

            data.Trx_Code = m_trxFeeRepository.GetNewReqNumber();

            try
            {
                m_trxFeeRepository.Create(data);
                uow.Commit();
            }
            catch (System.Exception e)
            {
                // The whole message must equal this text, ignoring case; a message that contains
                // extra text does not start the retry.
                if (e.Message.ToLower() == "unique constraint violation")
                {
                    try
                    {
                        // Replacing uow means the later commit acts on the retry's unit of work
                        // whenever the retry ran.
                        uow = m_unitOfWorkFactory.Create();
                        Random r = new Random();
                        int AddedNumber = r.Next(100);
                        // r.Next(100) gives 0 to 99, appended without padding. If GetNewReqNumber
                        // returns "N" and the draw is 7, the code becomes "N7"; a draw of 42 gives
                        // "N42".
                        data.Trx_Code = m_trxFeeRepository.GetNewReqNumber() + AddedNumber.ToString();
                        m_trxFeeRepository.Create(data);
                        uow.Commit();
                    }
                    catch
                    {
                        // If the retry fails too, the error is passed to the caller.
                        throw;
                    }
                }
            }

            List<ValidationResult> results = new List<ValidationResult>();
            results.Add(new ValidationResult("Error Create detail Data."));

            // An Id of 0 after the save is treated as failure: the prepared message is passed to
            // HandleBusinessValidation and the result is thrown.
            if (data.Id == 0) throw ExceptionHandling.HandleBusinessValidation(results);

            // Reached only when Id is non-zero, and commits the current unit of work a second
            // time.
            uow.Commit();
            return data;
        }

        public void UpdateFee(Trx_Fee data)
        {
            IUnitOfWork uow = m_unitOfWorkFactory.Create();
            m_trxFeeRepository.Update(data);
            uow.Commit();
        }

        #endregion
    }
}
