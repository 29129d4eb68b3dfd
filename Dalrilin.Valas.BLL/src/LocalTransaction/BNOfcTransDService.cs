/*
 * Reads and updates single office transaction detail records through one repository, and wraps the
 * update in a unit of work from the injected factory.
 */
using System.ComponentModel.DataAnnotations;

using Dalrilin.Exception;
using Dalrilin.BLL;
using Dalrilin.DAL.Interface.UnitOfWork;
using Dalrilin.Valas.DomainModel.LocalTransaction;
using Dalrilin.Valas.DAL.Interface.LocalTransaction;

using Inf = Dalrilin.Valas.BLL.Interface.LocalTransaction;
using Unity;

namespace Dalrilin.Valas.BLL.LocalTransaction
{
    public class BNOfcTransDService : PagingService, Inf.IBNOfcTransDService
    {
        private readonly IUnitOfWorkFactory m_unitOfWorkFactory;
        private readonly IBNOfcTransDRepository m_BNOfcTransDRepository;

        public BNOfcTransDService([Dependency("ValasContextUoW")] IUnitOfWorkFactory unitOfWorkFactory,
                       IBNOfcTransDRepository _BNOfcTransDRepository)
        {
            this.m_unitOfWorkFactory = unitOfWorkFactory;
            this.m_BNOfcTransDRepository = _BNOfcTransDRepository;
        }

        public TrxBN_OfficeD GetBNOfcTransD(long Id)
        {
            return m_BNOfcTransDRepository.FindById(Id);
        }

        public void Update(TrxBN_OfficeD data)
        {
            // The unit of work is created before the repository change and committed after it, so
            // the update is written by that Commit.
            var _unitOfWork = m_unitOfWorkFactory.Create();
            m_BNOfcTransDRepository.Update(data);
            _unitOfWork.Commit();
        }
    }
}
