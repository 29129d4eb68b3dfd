/*
 * Declares the same kind of data access as the Trx_Remitance_Execution contract, but for
 * Trx_Remitance_Execution_YY records. It covers numbering, listings by detail, remitance and date
 * range, single lookups by number, and decimal fee reads.
 */
using Dalrilin.Valas.DomainModel.InternationalTrans;
using Dalrilin.DAL.Interface.Repositories;
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using Dalrilin.CommBus.ACCMT.DomainModel;


namespace Dalrilin.Valas.DAL.Interface.InternationalTrans
{
    public interface ITrx_RemitanceExecution_YY_Repository : IRepository<Trx_Remitance_Execution_YY>
    {
        string GetNewReqNumber_RemitanceExec();
        IList<Trx_Remitance_Execution_YY> GetRemitanceExec_List(Int64 DetailId);

        IList<Trx_Remitance_Execution_YY> GetRemitanceExec_ListByRemitance(Int64 RemitanceId);
        IList<Trx_Remitance_Execution_YY> GetRemitanceExec_ListByRemitances(List<long> RemitanceIds);
         /// <summary>
         /// This contract lacks the GetRemitance_Unex_QTY, courier-window and reference id reads
         /// that the non-YY execution contract offers. Code switching between the two cannot rely
         /// on those reads.
         /// </summary>
         Trx_Remitance_Execution_YY GetRemitanceExec_ByExecNo(string ExecNo);
        IList<Trx_Remitance_Execution_YY> GetRemitanceExecSearch(DateTime dtfrom, DateTime dtto);
        IList<Trx_Remitance_Execution_YY> GetRemitanceExecSearchByConfirm(DateTime dtfrom, DateTime dtto, bool hasConfirm);
        Trx_Remitance_Execution_YY GetRemitanceExec_ByPaymentNo(string PaymentNo);
        decimal GetExecutedFeeRupiahById(long Id);
        decimal GetExecutedFeeValasById(long Id);
        IList<Trx_Remitance_Execution_YY> GetRemitanceExec_ByCode(List<string> ExecNo);
    }
}
