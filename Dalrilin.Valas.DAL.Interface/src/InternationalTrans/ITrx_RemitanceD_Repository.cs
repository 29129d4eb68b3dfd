/*
 * Declares data access for Trx_Remitance_D detail records and for unexecuted-balance summaries.
 * The summaries are returned as Remitance_Balance_Unex_QTY rows from the ACCMT domain model,
 * scoped to one office, all offices, one day or a given date.
 */
using Dalrilin.Valas.DomainModel.InternationalTrans;
using Dalrilin.DAL.Interface.Repositories;
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using Dalrilin.CommBus.ACCMT.DomainModel;


namespace Dalrilin.Valas.DAL.Interface.InternationalTrans
{
    public interface ITrx_RemitanceD_Repository : IRepository<Trx_Remitance_D>
    {
        IList<Trx_Remitance_D> GetRemitanceDetail_SearchByConfirm(DateTime dtfrom, DateTime dtto, int hasConfirm);
        IList<Trx_Remitance_D> GetRemitanceDetailGroupByCurr(string trxOfficeCode);
        /// <summary>
        /// The balance queries come in plain and _internal pairs, each with a base, _OneDay and
        /// _withDT form. The _withDT forms take the date first and the office code second, the
        /// reverse of the _OneDay forms.
        /// </summary>
        IList<Remitance_Balance_Unex_QTY> GetUnexecutedBalance(string trxOfficeCode);
        IList<Remitance_Balance_Unex_QTY> GetUnexecutedBalanceAllOffice();
        IList<Remitance_Balance_Unex_QTY> GetUnexecutedBalance_OneDay(string trxOfficeCode, DateTime DataDate);
        IList<Remitance_Balance_Unex_QTY> GetUnexecutedBalance_internal(string trxOfficeCode);
        IList<Remitance_Balance_Unex_QTY> GetUnexecutedBalance_internal_OneDay(string trxOfficeCode, DateTime DataDate);
        IList<Remitance_Balance_Unex_QTY> GetUnexecutedBalance_withDT(DateTime dt, string trxOfficeCode);
        IList<Remitance_Balance_Unex_QTY> GetUnexecutedBalance_internal_withDT(DateTime dt, string trxOfficeCode);
        Trx_Remitance_D GetTransRemitanceDetailByRefExe(long RefExeId);
    }
}
