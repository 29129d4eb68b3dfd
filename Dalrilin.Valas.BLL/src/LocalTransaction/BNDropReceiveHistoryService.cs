/*
 * Records and updates TrxBNDropReceiveHistory entries and looks one up by code. Create assigns a
 * new DropBNHistory_Code from the history repository, then saves and commits through a unit of
 * work from the ValasContextUoW factory. Update commits the entity as given, and the lookup reads
 * the repository directly.
 */
using Unity;
using Dalrilin.BLL;
using Dalrilin.DAL.Interface.UnitOfWork;
using Dalrilin.Valas.BLL.Interface.LocalTransaction;
using Dalrilin.Valas.DAL.Interface.LocalTransaction;
using Dalrilin.Valas.DomainModel.LocalTransaction;

namespace Dalrilin.Valas.BLL.LocalTransaction
{
    public class BNDropReceiveHistoryService : PagingService, IBNDropReceiveHistoryService
    {
        private readonly IUnitOfWorkFactory m_unitOfWorkFactory;
        private readonly IBNDropReceiveHistoryRepository m_BNDropReceiveHistoryRepository;
        private readonly IBNDropStatusRepository m_BNDropStatusRepository;

        public BNDropReceiveHistoryService(
            [Dependency("ValasContextUoW")]IUnitOfWorkFactory unitOfWorkFactory,
            IBNDropReceiveHistoryRepository _BNDropReceiveHistoryRepository,
            IBNDropStatusRepository _BNDropStatusRepository)
        {
            m_unitOfWorkFactory = unitOfWorkFactory;
            m_BNDropReceiveHistoryRepository = _BNDropReceiveHistoryRepository;
            m_BNDropStatusRepository = _BNDropStatusRepository;
        }

        public TrxBNDropReceiveHistory CreateNewRequest(TrxBNDropReceiveHistory TrxBNDropReceiveHistory)
        {

            // The code is fetched before the unit of work is created, and it replaces any code the
            // caller set.
            TrxBNDropReceiveHistory.DropBNHistory_Code = m_BNDropReceiveHistoryRepository.GetNewReqNumber();
            IUnitOfWork uow = m_unitOfWorkFactory.Create();
            m_BNDropReceiveHistoryRepository.Create(TrxBNDropReceiveHistory);
            // If Create throws, Commit is skipped and the caller gets the exception rather than
            // the entity.
            uow.Commit();


            return TrxBNDropReceiveHistory;
        }


        public TrxBNDropReceiveHistory UpdateRequest(TrxBNDropReceiveHistory TrxBNDropReceiveHistory)
        {
            IUnitOfWork uow = m_unitOfWorkFactory.Create();


            m_BNDropReceiveHistoryRepository.Update(TrxBNDropReceiveHistory);
            uow.Commit();


            // Returns the instance it was passed, not a reloaded copy.
            return TrxBNDropReceiveHistory;
        }

        public TrxBNDropReceiveHistory GetHistoryByBnCode(string code)
        {
            // Returns a single record rather than a list, so the repository decides which one
            // comes back when several share the code.
            var data = m_BNDropReceiveHistoryRepository.GetHistoryByBnCode(code);
            return data;
        }

    }

}
