/*
 * Declares creation and fetch by id of Trx_Local_TaskAssignment records, and two date-range lists,
 * the second also narrowed to one carrier id.
 */
using System;
using System.Collections.Generic;
using Dalrilin.Valas.DomainModel.LocalTransaction;

namespace Dalrilin.Valas.BLL.Interface.LocalTransaction
{
    public interface ITrx_Local_TaskAssignmentService
    {
        void CreateNewTaskAssignment(Trx_Local_TaskAssignment TaskAssignment);

        Trx_Local_TaskAssignment GetTaskAssignment(long Id);

        IList<Trx_Local_TaskAssignment> GetTaskAssignment_ListByDate(DateTime tglrequest_from, DateTime tglrequest_to);

        IList<Trx_Local_TaskAssignment> GetTaskAssignment_ListByCarrierNDate(long carrierId, DateTime tglrequest_from, DateTime tglrequest_to);
    }
}
