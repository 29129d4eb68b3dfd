/*
 * Creates, reads, updates and deletes TrxPerkiraanCash records through ICashPerkiraanDRepository.
 * Each write opens a unit of work from the factory injected under the name "ValasContextUoW",
 * calls the repository, and then commits, so nothing is persisted until Commit. Reads go straight
 * to the repository without a unit of work.
 */
using System.Linq.Expressions;
using Dalrilin.BLL;
using Unity;
using Dalrilin.Valas.BLL.Interface.LocalTransaction;
using Dalrilin.Valas.DomainModel.LocalTransaction;
using Dalrilin.Valas.DAL.Interface.LocalTransaction;
using Dalrilin.DAL.Interface.UnitOfWork;

namespace Dalrilin.Valas.BLL.LocalTransaction
{
    public class CashPerkiraanService : PagingService, ICashPerkiraanService
    {
        private readonly IUnitOfWorkFactory m_unitOfWorkFactory;
        private readonly ICashPerkiraanDRepository I_CashPerkiraanRepository;

        public CashPerkiraanService([Dependency("ValasContextUoW")]IUnitOfWorkFactory unitOfWorkFactory,
             ICashPerkiraanDRepository _CashPerkiraanRepository)
        {
            m_unitOfWorkFactory = unitOfWorkFactory;
            I_CashPerkiraanRepository = _CashPerkiraanRepository;
        }

        #region InterfaceMember
        public void CreateCP(TrxPerkiraanCash datatocreate)
        {

            // The unit of work must exist before the repository call so that the insert is
            // included in the commit.
            var unitofwork = m_unitOfWorkFactory.Create();
            I_CashPerkiraanRepository.Create(datatocreate);
            unitofwork.Commit();
        }

        /// <summary>
        /// The repository's FindById result is returned unchanged.
        /// </summary>
        public TrxPerkiraanCash GetRequest(long Id)
        {
            return I_CashPerkiraanRepository.FindById(Id);
        }

        public void UpdateCP(TrxPerkiraanCash newdata)
        {
            var unitofwork = m_unitOfWorkFactory.Create();
            I_CashPerkiraanRepository.Update(newdata);
            unitofwork.Commit();
        }

        /// <summary>
        /// Deletion follows the same open, call, commit order as creation and update.
        /// </summary>
        public void DeleteCP(TrxPerkiraanCash newdata)
        {
            var unitofwork = m_unitOfWorkFactory.Create();
            I_CashPerkiraanRepository.Delete(newdata);
            unitofwork.Commit();
        }

        #endregion
    }
}
