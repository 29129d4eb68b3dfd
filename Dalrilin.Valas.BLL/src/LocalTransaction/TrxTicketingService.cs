/*
 * Creates, updates, deletes and finds TrxTicketing records through ITrxTicketingRepository. Writes
 * run inside a unit of work from the "ValasContextUoW" factory, while FindById calls the
 * repository directly. CreateTicketing draws a TrxNo, saves the record, and on a unique constraint
 * message retries once with a random 0 to 99 suffix. Any other exception, or a failed retry, goes
 * back to the caller. After a successful save, the current unit of work is committed once more.
 */
using System;
using Dalrilin.BLL;
using Dalrilin.Valas.BLL.Interface.LocalTransaction;
using Dalrilin.Valas.DomainModel.LocalTransaction;
using Dalrilin.Exception;
using Dalrilin.DAL.Interface.UnitOfWork;
using Dalrilin.Valas.DAL.Interface.LocalTransaction;
using System.ComponentModel.DataAnnotations;
using Unity;

namespace Dalrilin.Valas.BLL.LocalTransaction
{
    public class TrxTicketingService : PagingService, ITrxTicketingService
    {
        private readonly IUnitOfWorkFactory m_unitOfWorkFactory;
        private readonly ITrxTicketingRepository TrxTicketingRepository;

        public TrxTicketingService([Dependency("ValasContextUoW")]IUnitOfWorkFactory unitOfWorkFactory, ITrxTicketingRepository _TrxTicketingRepository)
        {
            m_unitOfWorkFactory = unitOfWorkFactory;
            TrxTicketingRepository = _TrxTicketingRepository;
        }
        #region ITrxTicketingService Members

        /// <summary>
        /// Returns nothing; the caller's instance holds the TrxNo that was finally used.
        /// </summary>
        public void CreateTicketing(TrxTicketing Data)
        {
            IUnitOfWork uow = m_unitOfWorkFactory.Create();

            Data.TrxNo = TrxTicketingRepository.GetNewReqNumber();

            try
            {
                TrxTicketingRepository.Create(Data);
                uow.Commit();
            }
            catch (System.Exception e)
            {
                // Only an exception whose message equals "unique constraint violation"
                // (case-insensitive) starts the retry; any other exception is passed to the caller.
                if (e.Message.ToLower() == "unique constraint violation")
                {
                    try
                    {
                        // A new unit of work replaces the first one, so the final commit acts on
                        // this one when the retry ran.
                        uow = m_unitOfWorkFactory.Create();
                        Random r = new Random();
                        int AddedNumber = r.Next(100);
                        // Example: if the repository returns "N" and the draw is 5, TrxNo becomes
                        // "N5"; the suffix has one or two digits and no padding.
                        Data.TrxNo = TrxTicketingRepository.GetNewReqNumber() + AddedNumber.ToString();
                        TrxTicketingRepository.Create(Data);
                        uow.Commit();
                    }
                    catch
                    {
                        // If the retry fails too, the error is passed to the caller.
                        throw;
                    }
                }
                else
                {
                    throw;
                }
            }

            // Reached only when the save succeeded, on the first try or the retry, and commits
            // that unit of work again.
            uow.Commit();

        }

        public void UpdateTicketing(TrxTicketing Data)
        {
            IUnitOfWork uow = m_unitOfWorkFactory.Create();
            TrxTicketingRepository.Update(Data);
            uow.Commit();
        }

        /// <summary>
        /// Deletes by id only, so the caller does not need to load the record first.
        /// </summary>
        public void DeleteTicketing(long ID)
        {
            IUnitOfWork uow = m_unitOfWorkFactory.Create();
            TrxTicketingRepository.Delete(ID);
            uow.Commit();
        }

        /// <summary>
        /// Returns whatever the repository finds for ID, without opening a unit of work.
        /// </summary>
        public TrxTicketing FindById(long ID)
        {
            TrxTicketing data;

            data = TrxTicketingRepository.FindById(ID);

            return data;
        }
        #endregion
    }
}
