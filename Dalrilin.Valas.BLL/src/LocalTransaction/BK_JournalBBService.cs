/*
 * Exposes journal records to callers by passing each request to one of two repositories. Writes
 * open a unit of work from the factory registered as ValasContextUoW, hand the entity to a
 * repository and then commit. Reads go straight to a repository with no unit of work.
 * BK_Journal_BB rows, and BK_Journal lookups by transaction number, date range or currency, all go
 * through the BB repository, while BK_Journal update and lookup by id use the plain journal
 * repository.
 */
using Unity;
using Dalrilin.BLL;
using Dalrilin.DAL.Interface.UnitOfWork;
using Dalrilin.Valas.BLL.Interface.LocalTransaction;
using Dalrilin.Valas.DAL.Interface.LocalTransaction;
using Dalrilin.Valas.DomainModel.LocalTransaction;
using System;
using System.Collections.Generic;

namespace Dalrilin.Valas.BLL.LocalTransaction
{
    public class BK_JournalBBService : PagingService, IBK_JournalBBService
    {
        /// <summary>
        /// Shared by every write method, but it is not held as a unit of work itself: each call
        /// creates a fresh unit of work from it.
        /// </summary>
        private readonly IUnitOfWorkFactory m_unitOfWorkFactory;
        private readonly IBKJournalBBRepository m_journalBBRepository;
        private readonly IBKJournalRepository m_bKJournalRepository;

        /// <summary>
        /// Unity fills the factory from the registration named ValasContextUoW, so that
        /// registration must exist in the container or resolving this service fails.
        /// </summary>
        public BK_JournalBBService(
             [Dependency("ValasContextUoW")]IUnitOfWorkFactory unitOfWorkFactory,
            IBKJournalBBRepository _IBKJournalBBRepository,
            IBKJournalRepository _journalRepository)
        {
            m_unitOfWorkFactory = unitOfWorkFactory;
            m_journalBBRepository = _IBKJournalBBRepository;
            m_bKJournalRepository = _journalRepository;
        }

        /// <summary>
        /// Both code getters only pass through to the BB repository, which decides the number
        /// format and whether the call advances a sequence.
        /// </summary>
        public string GetNewCode()
        {
            return m_journalBBRepository.GetNewReqNumber();
        }

        public string GetNewCodeJournal()
        {
            return m_journalBBRepository.GetNewReqNumberJournal();
        }

        /// <summary>
        /// posting journal BB data
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public BK_Journal_BB CreateJournalBuyBack(BK_Journal_BB data)
        {
            // The unit of work is created before the repository call and committed after it; if
            // Create throws, Commit is never reached.
            IUnitOfWork uow = m_unitOfWorkFactory.Create();
            m_journalBBRepository.Create(data);
            uow.Commit();
            // Returns the same instance it was passed, so the caller sees whatever the repository
            // set on it.
            return data;
        }

        /// <summary>
        /// delete Journal bb
        /// </summary>
        /// <param name="data"></param>
        public void DeleteJournalBuyBack(BK_Journal_BB data)
        {

            IUnitOfWork uow = m_unitOfWorkFactory.Create();
            m_journalBBRepository.Delete(data);
            uow.Commit();
        }

        /// <summary>
        /// Get List By Office
        /// </summary>
        /// <returns></returns>
        public List<BK_Journal_BB> GetJournalBBs(string office = "")
        {
            // When office is omitted, an empty string is forwarded and the repository decides how
            // to filter on it.
            return m_journalBBRepository.GetListBB(office);
        }

        public List<BK_Journal_BB> GetJournalBBs_bycode(string code)
        {
            return m_journalBBRepository.GetBB_by_Code(code);
        }

        /// <summary>
        /// Although these return BK_Journal, this query and the two below it go through the BB
        /// repository, not m_bKJournalRepository.
        /// </summary>
        public List<BK_Journal> GetJournalsByTrxNo(string TrxNo)
        {
            return m_journalBBRepository.GetJournals_by_RefTrxNo(TrxNo);
        }

        public List<BK_Journal> GetJournalsByDate(DateTime startDate, DateTime endDate)
        {
            return m_journalBBRepository.GetJournals_by_date(startDate, endDate);
        }

        public List<BK_Journal> GetJournalsByCurrCode(string currCode)
        {
            return m_journalBBRepository.GetListJournalByCurrCode(currCode);
        }

        public void UpdateJournal(BK_Journal Data)
        {
            var uow = m_unitOfWorkFactory.Create();
            // Update goes through the plain journal repository, the same one GetJournalById reads
            // from.
            m_bKJournalRepository.Update(Data);
            uow.Commit();
        }

        public BK_Journal GetJournalById(long ID)
        {
            return m_bKJournalRepository.FindById(ID);
        }
    }
}
