/*
 * Creates local task assignments and lists them by date range, or by carrier and date range.
 * Creating one stamps the current time and a new number, then flags the local transactions its
 * detail lines point to as assigned, and finally inserts the assignment. The transaction updates
 * and the insert share one unit of work and one Commit at the end. The two list methods pass their
 * arguments straight to the assignment repository.
 */
using Unity;
using Dalrilin.BLL;
using Dalrilin.DAL.Interface.UnitOfWork;
using Dalrilin.Valas.BLL.Interface.LocalTransaction;
using Dalrilin.Valas.DAL.Interface.LocalTransaction;
using Dalrilin.Valas.DomainModel.LocalTransaction;
using Dalrilin.Exception;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Transactions;


namespace Dalrilin.Valas.BLL.LocalTransaction
{
    public class Trx_Local_TaskAssignmentService : PagingService, ITrx_Local_TaskAssignmentService
    {
        private readonly IUnitOfWorkFactory m_unitOfWorkFactory;
        private readonly ITrx_Local_TaskAssignmentRepository m_LocalTaskAssignmentRepository;
        private readonly ITrx_Local_TaskAssignment_CityRepository m_LocalCityRepository;
        private readonly ILocalTransactionRepository m_LocalTransactionRepository;

        public Trx_Local_TaskAssignmentService(
           [Dependency("ValasContextUoW")]
            IUnitOfWorkFactory unitOfWorkFactory,
            ITrx_Local_TaskAssignmentRepository _Trx_Local_TaskAssignmentRepository,
            ITrx_Local_TaskAssignment_CityRepository _LocalCityRepository,
            ILocalTransactionRepository _LocalTransactionRepository
        )
        {
            m_unitOfWorkFactory = unitOfWorkFactory;
            m_LocalTaskAssignmentRepository = _Trx_Local_TaskAssignmentRepository;
            m_LocalCityRepository = _LocalCityRepository;
            m_LocalTransactionRepository = _LocalTransactionRepository;
        }

        public void CreateNewTaskAssignment(Trx_Local_TaskAssignment TaskAssignment)
        {
            IUnitOfWork uow = m_unitOfWorkFactory.Create();

            TaskAssignment.Tgl_TaskAssignment = DateTime.Now;
            TaskAssignment.TaskAssignment_Number = m_LocalTaskAssignmentRepository.GetNewReqNumber_LocalTaskAssignment();
            // Each detail line whose TrxLocalHId is above 0 has that transaction's IsAssigned set
            // to 1. Ids of 0 or less, and ids with no record found, are skipped without error. For
            // example, lines with ids 5, 0 and 9 update transactions 5 and 9 only, provided both
            // exist. A null detail collection throws here before anything is inserted.
            foreach (Trx_Local_TaskAssignment_D item in TaskAssignment.TrxLocalTaskAssignmentDs)
            {
                if (item.TrxLocalHId > 0)
                {
                    TrxLocalH data = m_LocalTransactionRepository.FindById(item.TrxLocalHId);
                    if (data != null)
                    {
                        data.IsAssigned = 1;
                        m_LocalTransactionRepository.Update(data);
                    }
                }
            }


            // The assignment is inserted after the transaction updates. An exception from any of
            // these calls means Commit is never reached.
            m_LocalTaskAssignmentRepository.Create(TaskAssignment);
            uow.Commit();
        }

        public Trx_Local_TaskAssignment GetTaskAssignment(long Id)
        {
            Trx_Local_TaskAssignment data = m_LocalTaskAssignmentRepository.FindById(Id);
            return data;
        }

        public IList<Trx_Local_TaskAssignment> GetTaskAssignment_ListByDate(DateTime tglrequest_from, DateTime tglrequest_to)
        {
            return m_LocalTaskAssignmentRepository.GetTaskAssignment_ListByRangeDate(tglrequest_from, tglrequest_to);
        }

        public IList<Trx_Local_TaskAssignment> GetTaskAssignment_ListByCarrierNDate(long carrierId, DateTime tglrequest_from, DateTime tglrequest_to)
        {
            // The carrier id narrows the same kind of date-range query, and the dates are passed
            // through without adjustment.
            return m_LocalTaskAssignmentRepository.GetTaskAssignment_ListByCarrierNRangeDate(carrierId, tglrequest_from, tglrequest_to);
        }
    }
}
