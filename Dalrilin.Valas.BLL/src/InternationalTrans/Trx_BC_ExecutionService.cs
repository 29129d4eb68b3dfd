/*
 * Creates, updates and looks up BC execution records and overseas BC records through their
 * repositories. Each write opens a unit of work from the factory registered as "ValasContextUoW",
 * makes its repository call and then commits, while each read goes straight to a repository with
 * no unit of work. New execution numbers come from the BC execution repository rather than from
 * the caller.
 */
using Unity;
using Dalrilin.BLL;
using Dalrilin.DAL.Interface.UnitOfWork;
using Dalrilin.Exception;
using Dalrilin.Valas.BLL.Interface.InternationalTrans;
using Dalrilin.Valas.DAL.Interface.InternationalTrans;
using Dalrilin.Valas.DomainModel.InternationalTrans;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace Dalrilin.Valas.BLL.InternationalTrans
{
    public class Trx_BC_ExecutionService : PagingService, ITrx_BC_ExecutionService
    {
        private readonly IUnitOfWorkFactory m_unitOfWorkFactory;
        private readonly ITrx_RemitanceExecution_Repository m_TrxRemitanceExecRepository;
        private readonly ITrx_Remitance_Repository m_TrxRemitanceRepository;
        private readonly ITrx_BC_Execution_Repository m_BCExecRepository;
        private readonly ITrx_Overseas_BC_Repository m_OverseasBCRepository;

        /// <summary>
        /// The Dependency attribute makes Unity inject the unit-of-work factory registered under
        /// the name "ValasContextUoW"; the other parameters resolve by type.
        /// </summary>
        public Trx_BC_ExecutionService([Dependency("ValasContextUoW")] IUnitOfWorkFactory unitOfWorkFactory, ITrx_RemitanceExecution_Repository _TrxRemitanceExecRepository, ITrx_Remitance_Repository _TrxRemitanceRepository, ITrx_BC_Execution_Repository bCExecRepository, ITrx_Overseas_BC_Repository overseasBCRepository)
        {
            m_unitOfWorkFactory = unitOfWorkFactory;
            m_TrxRemitanceExecRepository = _TrxRemitanceExecRepository;
            m_TrxRemitanceRepository = _TrxRemitanceRepository;
            m_BCExecRepository = bCExecRepository;
            m_OverseasBCRepository = overseasBCRepository;
        }

        /// <summary>
        /// Both repository calls run after the unit of work is created, so the new record is
        /// committed together with that unit of work.
        /// </summary>
        public void CreateNewExecution(Trx_BC_Execution TrxRemitanceExec)
        {
            IUnitOfWork uow = m_unitOfWorkFactory.Create();
            // The caller's Exec_Trans_No and IsVoid are overwritten, so a new execution gets a
            // repository-issued number and starts unvoided (IsVoid 0).
            TrxRemitanceExec.Exec_Trans_No = m_BCExecRepository.GetNewReqNumber_Overseas_bc_exe();
            TrxRemitanceExec.IsVoid = 0;
            m_BCExecRepository.Create(TrxRemitanceExec);            
            uow.Commit();

        }

        /// <summary>
        /// Saves the caller's execution as given, with no check on its void state.
        /// </summary>
        public void UpdateExecutionExe(Trx_BC_Execution TrxRemitanceExec)
        {
            var BCError = new List<ValidationResult>();
            IUnitOfWork uow = m_unitOfWorkFactory.Create();
            m_BCExecRepository.Update(TrxRemitanceExec);
            uow.Commit();

        }

        /// <summary>
        /// Saves the overseas BC record itself, not an execution.
        /// </summary>
        public void UpdateBC(Trx_Overseas_BC _BC)
        {
            var BCError = new List<ValidationResult>();
            IUnitOfWork uow = m_unitOfWorkFactory.Create();
            m_OverseasBCRepository.Update(_BC);
            uow.Commit();

        }

        public Trx_BC_Execution GetTransExecutionById(long Id)
        {
            return m_BCExecRepository.FindById(Id);
        }

        /// <summary>
        /// Returns a single execution for a BC transaction number; GetListTransExecutionByNo
        /// returns the list for that number.
        /// </summary>
        public Trx_BC_Execution GetTransExecutionByNo(string BC_TRANS_NO)
        {
            return m_BCExecRepository.GetBcByTransNo(BC_TRANS_NO);
        }

        public Trx_BC_Execution GetTransExecutionByExecNo(string EXEC_NO)
        {
            return m_BCExecRepository.GetBcByExecNo(EXEC_NO);
        }

        public List<Trx_BC_Execution> GetListTransExecutionByNo(string BC_TRANS_NO)
        {
            return m_BCExecRepository.GetListBcByTransNo(BC_TRANS_NO);
        }

        public Trx_Overseas_BC GetTransBcByNo(string BC_TRANS_NO)
        {
            return m_OverseasBCRepository.GetOverseasBcByNo(BC_TRANS_NO);
        }

        public Trx_Overseas_BC GetTransBcById(long BC_TRANS_ID)
        {
            return m_OverseasBCRepository.FindById(BC_TRANS_ID);
        }

        /// <summary>
        /// Looks the execution up by its own id through FindById, the same lookup
        /// GetTransExecutionById makes.
        /// </summary>
        public Trx_BC_Execution GetTransExecutionByOVBCNo(long Id)
        {
            return m_BCExecRepository.FindById(Id);
        }
    }
}
