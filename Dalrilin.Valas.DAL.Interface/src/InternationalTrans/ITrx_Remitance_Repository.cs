/*
 * Declares data access for Trx_Remitance headers. It provides new remitance and invoice print
 * numbers, listings by customer id and by date range with a confirm value, and a
 * DailyTransactionMain report for an office. It also has lookups by remitance number or invoice
 * number.
 */
using Dalrilin.Valas.DomainModel.InternationalTrans;
using Dalrilin.DAL.Interface.Repositories;
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using Dalrilin.Valas.DomainModel;



namespace Dalrilin.Valas.DAL.Interface.InternationalTrans
{
    public interface ITrx_Remitance_Repository : IRepository<Trx_Remitance>
    {
        string GetNewReqNumber_Remitance();
        string GetNewReqNumber_InvPrint();
        IList<Trx_Remitance> GetRemitance_ByCust(long CustId);
        /// <summary>
        /// hasConfirm is an int here but a bool in the execution search by confirm.
        /// </summary>
        IList<Trx_Remitance> GetRemitance_SearchByConfirm(DateTime dtfrom, DateTime dtto, int hasConfirm);
        IList<DailyTransactionMain> GetRemitanceDailyTrans(DateTime dtfrom, DateTime dtto, string officeCode);
        Trx_Remitance GetRemitance_ByNo(string Remitance_No);

        IList<Trx_Remitance> GetRemitance_ByInvNo(string InvNo);
        Trx_Remitance GetRemitance_ByInvNoRow(string InvNo);
    }
}
