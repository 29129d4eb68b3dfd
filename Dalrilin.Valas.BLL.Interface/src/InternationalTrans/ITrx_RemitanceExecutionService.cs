/*
 * Contract for Trx_Remitance_Execution records through creation, editing, confirmation,
 * unconfirmation and voiding. Creation and confirmation take the acting user, office and role ids.
 * Voiding takes only the user id, and unconfirming takes none. Lookups go by execution id, detail
 * id, one or several remittance ids, execution number, payment number, customer list with date
 * range, or a list of execution codes.
 */
using System;
using System.Collections.Generic;
using Dalrilin.Valas.DomainModel.InternationalTrans;

namespace Dalrilin.Valas.BLL.Interface.InternationalTrans
{
    public interface ITrx_RemitanceExecutionService
    {
        void CreateNewExecution(Trx_Remitance_Execution TrxRemitanceExec, long UserId, long OfficeId, long RoleId);

        void UpdateExecution(Trx_Remitance_Execution TrxRemitanceExec);

        /// <summary>
        /// UpdateExecutionExe and Update_Execution_AfterConfirm have the same signature as
        /// UpdateExecution, so callers must pick among them by name.
        /// </summary>
        void UpdateExecutionExe(Trx_Remitance_Execution TrxRemitanceExec);

        void Update_Execution_AfterConfirm(Trx_Remitance_Execution TrxRemitanceExec);

        void DeleteExecution(long Id);

        void ConfirmOrder(long ExecId, long UserId, long officeId, long RoleId);

        void UnConfirmOrder(long ExecId);

        Trx_Remitance_Execution GetTransExecution(long Id);

        IList<Trx_Remitance_Execution> GetRemitanceExec_List(long _DetailId);

        /// <summary>
        /// Takes a courier id and a date range, unlike the customer-based searches below.
        /// </summary>
        IList<Trx_Remitance_Execution> GetRemitanceExecValasOtwToday(long CourierId, DateTime df, DateTime dt);

        IList<Trx_Remitance_Execution> GetRemitanceExec_ListByRemitance(long _RemitanceId);

        IList<Trx_Remitance_Execution> GetRemitanceExec_ListByRemitances(List<long> _RemitanceIds);

        Trx_Remitance_Execution GetRemitanceExec_ByNumber(string _ExecNo);

        IList<Trx_Remitance_Execution> GetRemitanceExecBySearch(List<long> ListCustId, DateTime TanggalDari, DateTime TanggalSampai);

        IList<Trx_Remitance_Execution> GetRemitanceExecBySearchBy_StatusConfirm(List<long> ListCustId, DateTime TanggalDari, DateTime TanggalSampai, bool isConfirm);

        Trx_Remitance_Execution GetRemitanceExec_ByPayment(string _PayNo);

        void VoidExecution(long RemitanceExecId, long UserId);

        /// <summary>
        /// Returns a decimal fee in rupiah for one execution id; GetExecutedFeeValasById returns
        /// the valas counterpart.
        /// </summary>
        decimal GetExecutedFeeRupiahById(long Id);

        decimal GetExecutedFeeValasById(long Id);

        IList<Trx_Remitance_Execution> GetRemitanceExec_ByCode(List<string> ExecNo);

        Trx_Remitance_Execution GetRemitanceExec_ByRefID(long _ExecNo);
    }
}
