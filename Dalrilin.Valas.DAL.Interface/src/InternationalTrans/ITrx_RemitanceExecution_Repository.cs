/*
 * Declares data access for Trx_Remitance_Execution records. It covers new execution numbers and
 * listings by detail id, by one or several remitance ids and by date range. It also has single
 * lookups by execution, payment or reference number and decimal fee reads for one execution in
 * rupiah and in Valas.
 */
using Dalrilin.Valas.DomainModel.InternationalTrans;
using Dalrilin.DAL.Interface.Repositories;
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using Dalrilin.CommBus.ACCMT.DomainModel;


namespace Dalrilin.Valas.DAL.Interface.InternationalTrans
{
    public interface ITrx_RemitanceExecution_Repository : IRepository<Trx_Remitance_Execution>
    {
        string GetNewReqNumber_RemitanceExec();
        IList<Trx_Remitance_Execution> GetRemitanceExec_List(Int64 DetailId);
        IList<Trx_Remitance_Execution> GetRemitanceExec_ListByRemitance(Int64 RemitanceId);
        IList<Trx_Remitance_Execution> GetRemitanceExec_ListByRemitances(List<long> RemitanceIds);
        Trx_Remitance_Execution GetRemitanceExec_ByExecNo(string ExecNo);
        IList<Trx_Remitance_Execution> GetRemitanceExecSearch(DateTime dtfrom, DateTime dtto);
        IList<Trx_Remitance_Execution> GetRemitanceExecSearchByConfirm(DateTime dtfrom, DateTime dtto, bool hasConfirm);
        Trx_Remitance_Execution GetRemitanceExec_ByPaymentNo(string PaymentNo);
        /// <summary>
        /// Returns summary rows of type Remitance_Balance_Exec_QTY and takes no filter arguments.
        /// </summary>
        IList<Remitance_Balance_Exec_QTY> GetRemitance_Unex_QTY();
        decimal GetExecutedFeeRupiahById(long Id);
        decimal GetExecutedFeeValasById(long Id);
        IList<Trx_Remitance_Execution> GetRemitanceExec_ByCode(List<string> ExecNo);
        /// <summary>
        /// Narrows by courier id and a df to dt window rather than by remitance.
        /// </summary>
        IList<Trx_Remitance_Execution> GetRemitanceExecValasOtwToday(long CourierId, DateTime df, DateTime dt);
        Trx_Remitance_Execution GetRemitanceExec_ByRefId(long ExecNo);
    }
}
