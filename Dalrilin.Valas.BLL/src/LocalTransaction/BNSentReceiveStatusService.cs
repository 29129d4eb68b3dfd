/*
 * Looks up a single bank-note sent/receive status record by id. The one method passes the id
 * straight to the injected repository and returns whatever it yields, without opening a unit of
 * work.
 */
using Dalrilin.BLL;
using Dalrilin.DAL.Interface.UnitOfWork;
using Dalrilin.Valas.BLL.Interface.LocalTransaction;
using Dalrilin.Valas.DAL.Interface.LocalTransaction;
using Dalrilin.Valas.DomainModel.LocalTransaction;
using Dalrilin.Exception;
using System.ComponentModel.DataAnnotations;
using Unity;
using Dalrilin.DomainModel;

namespace Dalrilin.Valas.BLL.LocalTransaction
{
    public class BNSentReceiveStatusService : PagingService, IBNSentReceiveStatusService
    {
        private readonly IUnitOfWorkFactory m_unitOfWorkFactory;
        private readonly IBNSentReceiveStatusRepository m_BNSentRecvSatusRepository;

        public BNSentReceiveStatusService([Dependency("ValasContextUoW")] IUnitOfWorkFactory unitOfWorkFactory,
           IBNSentReceiveStatusRepository _BNSentRecvStatusRepository
        )
        {
            m_unitOfWorkFactory = unitOfWorkFactory;
            m_BNSentRecvSatusRepository = _BNSentRecvStatusRepository;
        }

        /// <summary>
        /// Any not-found or validation handling is left to FindById; this method adds none.
        /// </summary>
        public TrxBN_SentReceiveStatus GetSentReceiveStatusBankNote(long Id)
        {
            return m_BNSentRecvSatusRepository.FindById(Id);
        }
    }
}
