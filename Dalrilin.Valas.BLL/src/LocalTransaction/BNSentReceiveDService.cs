/*
 * Reads single sent/receive detail records by id through the injected repository; the unit of work
 * factory is stored, but no method here writes data.
 */
using Dalrilin.BLL;
using Dalrilin.DAL.Interface.UnitOfWork;
using Dalrilin.Valas.DomainModel.LocalTransaction;
using Dalrilin.Valas.DAL.Interface.LocalTransaction;

using Inf = Dalrilin.Valas.BLL.Interface.LocalTransaction;
using Unity;

namespace Dalrilin.Valas.BLL.LocalTransaction
{
    public class BNSentReceiveDService : PagingService, Inf.IBNSentReceiveDService
    {
        private readonly IUnitOfWorkFactory m_unitOfWorkFactory;
        private readonly IBNSentReceiveDRepository m_BNSentRecvDRepository;

        public BNSentReceiveDService([Dependency("ValasContextUoW")] IUnitOfWorkFactory unitOfWorkFactory,
                       IBNSentReceiveDRepository _BNSentRecvDRepository)
        {
            this.m_unitOfWorkFactory = unitOfWorkFactory;
            this.m_BNSentRecvDRepository = _BNSentRecvDRepository;
        }

        /// <summary>
        /// Returns whatever FindById returns for the id, with no extra checks or state changes.
        /// </summary>
        public TrxBN_SentReceiveD GetBNSentRecvD(long Id)
        {
            return m_BNSentRecvDRepository.FindById(Id);
        }
    }
}
