/*
 * Reads remittance detail rows from the ValasContext: by confirm flag and request-date range, by
 * office for customer kinds, the newest detail tied to an execution id, and unexecuted balances.
 * Each balance method builds a filtered query of unvoided details with UnvoidedDetails, narrows it
 * by office and date, and hands it with an execution filter to UnexecutedBalance. That helper runs
 * two grouped database queries and left-joins them in memory. The constructor casts the injected
 * context to ValasContext, so that concrete type is required.
 */
using Unity;
using Dalrilin.DAL;
using Dalrilin.DAL.Repositories;
using Dalrilin.Valas.DAL.DBContext;
using Dalrilin.Valas.DomainModel.InternationalTrans;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using Dalrilin.CommBus.ACCMT.DomainModel;

namespace Dalrilin.Valas.DAL.InternationalTrans
{
    public class Trx_RemitanceD_Repository : BaseRepository<Dalrilin.Valas.DomainModel.InternationalTrans.Trx_Remitance_D>, Dalrilin.Valas.DAL.Interface.InternationalTrans.ITrx_RemitanceD_Repository
    {
        /// <summary>
        /// The same object handed to the base class, kept in its concrete type so every query here
        /// can reach the remittance sets.
        /// </summary>
        private ValasContext context;

        /// <summary>
        /// Resolved by the Unity registration named "ValasContext"; a context of any other type
        /// makes the cast below throw InvalidCastException.
        /// </summary>
        public Trx_RemitanceD_Repository([Dependency("ValasContext")] Dalrilin.DAL.IDbContext dbContext)
            : base(dbContext)
        {
            // se castea al contexto correcto
            context = (ValasContext)dbContext;
        }

        public IList<Trx_Remitance_D> GetRemitanceDetail_SearchByConfirm(DateTime dtfrom, DateTime dtto, Int32 hasConfirm)
        {
            IList<Trx_Remitance_D> result = null;
            // Both date bounds are inclusive and compare full date-times, so a dtto at midnight
            // leaves out requests made later that day.
            result = context.TrxRemitance_Details.Where(a => a.TrxRemitance.TrxRemitance_Status.HasConfirm == hasConfirm && a.TrxRemitance.Req_Date >= dtfrom && a.TrxRemitance.Req_Date <= dtto).ToList();
            return result;
        }


        public IList<Trx_Remitance_D> GetRemitanceDetailGroupByCurr(string trxOfficeCode)
        {
            // Only IsCustomer values 0 to 3 pass; rows come back one per detail, not grouped.
            var isCustomer = new int[] { 0, 1, 2, 3 };

            IList<Trx_Remitance_D> result = context.TrxRemitance_Details.Where(x => x.TrxRemitance.TrxRemitance_Status.IsVoid == 0 && (isCustomer.Contains(x.TrxRemitance.IsCustomer)) && x.TrxRemitance.Trx_Office_Code == trxOfficeCode).ToList();
            return result;
        }


        public Dalrilin.Valas.DomainModel.InternationalTrans.Trx_Remitance_D GetTransRemitanceDetailByRefExe(long RefExeId)
        {
            // Several details can share one RefRemitanceExeId; the one with the highest Id wins,
            // and null comes back when none match.
            Dalrilin.Valas.DomainModel.InternationalTrans.Trx_Remitance_D result = context.TrxRemitance_Details.
               Where(x => x.RefRemitanceExeId == RefExeId)
               .OrderByDescending(x => x.Id).FirstOrDefault();
            return result;
        }

        #region Unexecuted balance
        /// <summary>
        /// The IsCustomer kinds GetRemitanceDetailGroupByCurr reads; a remittance of any other kind
        /// counts as internal.
        /// </summary>
        private static readonly int[] customerKinds = new int[] { 0, 1, 2, 3 };

        /// <summary>
        /// Void remittances are always dropped; isInternal true keeps kinds outside customerKinds,
        /// false keeps the customer kinds.
        /// </summary>
        private IQueryable<Trx_Remitance_D> UnvoidedDetails(bool isInternal)
        {
            var details = context.TrxRemitance_Details.Where(x => x.TrxRemitance.TrxRemitance_Status.IsVoid == 0);
            return isInternal
                ? details.Where(x => !customerKinds.Contains(x.TrxRemitance.IsCustomer))
                : details.Where(x => customerKinds.Contains(x.TrxRemitance.IsCustomer));
        }

        /// <summary>
        /// One row per office, trade type and currency: QTY is the ordered quantity of the details,
        /// Exec_QTY what their non-void executions (those passing execFilter) carried out, 0 when
        /// none did. Callers take QTY - Exec_QTY as the unexecuted balance.
        /// </summary>
        private IList<Remitance_Balance_Unex_QTY> UnexecutedBalance(IQueryable<Trx_Remitance_D> details, Expression<Func<Trx_Remitance_Execution, bool>> execFilter)
        {
            // Ordered totals are summed in the database and materialised here, one per office,
            // trade type and currency key.
            var ordered = (from d in details
                           group d by new { d.TrxRemitance.Trx_Office_Code, d.TrxRemitance.Trx_TypeCode, d.Currency_Code } into g
                           select new { g.Key, QTY = g.Sum(x => x.QTY) }).ToList();

            // execFilter runs before the join, and the join keeps only executions of the same
            // detail set, so office and date limits on the details also limit the executions; void
            // executions are then dropped.
            var executed = (from e in context.TrxRemitance_Execs.Where(execFilter)
                            join d in details on e.TrxRemitanceD.Id equals d.Id
                            where e.IsVoid == 0
                            group e by new { d.TrxRemitance.Trx_Office_Code, d.TrxRemitance.Trx_TypeCode, d.Currency_Code } into g
                            select new { g.Key, Exec_QTY = g.Sum(x => x.Exec_QTY) }).ToList();

            // Left join in memory; anonymous keys compare by value. Example: office A, type T, USD
            // ordered 100 with executions of 30 and 20 gives QTY 100, Exec_QTY 50, so a balance of
            // 50; a key with no executions gets Exec_QTY 0.
            return (from o in ordered
                    join e in executed on o.Key equals e.Key into oe
                    from e in oe.DefaultIfEmpty()
                    select new Remitance_Balance_Unex_QTY
                    {
                        OfficeCode = o.Key.Trx_Office_Code,
                        Trx_typeCode = o.Key.Trx_TypeCode,
                        Curr_Code = o.Key.Currency_Code,
                        QTY = o.QTY,
                        Exec_QTY = e == null ? 0 : e.Exec_QTY
                    }).ToList();
        }

        public IList<Remitance_Balance_Unex_QTY> GetUnexecutedBalance(string trxOfficeCode)
        {
            // The e => true filter puts no date limit on executions.
            return UnexecutedBalance(UnvoidedDetails(false).Where(x => x.TrxRemitance.Trx_Office_Code == trxOfficeCode), e => true);
        }

        public IList<Remitance_Balance_Unex_QTY> GetUnexecutedBalanceAllOffice()
        {
            return UnexecutedBalance(UnvoidedDetails(false), e => true);
        }

        /// <summary>
        /// As of the end of DataDate: requests and executions before the day after it.
        /// </summary>
        public IList<Remitance_Balance_Unex_QTY> GetUnexecutedBalance_OneDay(string trxOfficeCode, DateTime DataDate)
        {
            // Any time on DataDate gives midnight at the start of the next day, so the strict
            // less-than below covers the whole of DataDate.
            DateTime dayAfter = DataDate.Date.AddDays(1);
            return UnexecutedBalance(UnvoidedDetails(false).Where(x => x.TrxRemitance.Trx_Office_Code == trxOfficeCode && x.TrxRemitance.Req_Date < dayAfter),
                e => e.DtmCrt < dayAfter);
        }

        public IList<Remitance_Balance_Unex_QTY> GetUnexecutedBalance_internal(string trxOfficeCode)
        {
            // Same as GetUnexecutedBalance but over the internal kinds.
            return UnexecutedBalance(UnvoidedDetails(true).Where(x => x.TrxRemitance.Trx_Office_Code == trxOfficeCode), e => true);
        }

        public IList<Remitance_Balance_Unex_QTY> GetUnexecutedBalance_internal_OneDay(string trxOfficeCode, DateTime DataDate)
        {
            DateTime dayAfter = DataDate.Date.AddDays(1);
            // Same whole-day cut-off as GetUnexecutedBalance_OneDay, applied to internal kinds.
            return UnexecutedBalance(UnvoidedDetails(true).Where(x => x.TrxRemitance.Trx_Office_Code == trxOfficeCode && x.TrxRemitance.Req_Date < dayAfter),
                e => e.DtmCrt < dayAfter);
        }

        /// <summary>
        /// As of dt: requests and executions at or before it.
        /// </summary>
        public IList<Remitance_Balance_Unex_QTY> GetUnexecutedBalance_withDT(DateTime dt, string trxOfficeCode)
        {
            // Unlike the OneDay variants, the cut-off is the exact instant dt, inclusive, for both
            // requests and executions.
            return UnexecutedBalance(UnvoidedDetails(false).Where(x => x.TrxRemitance.Trx_Office_Code == trxOfficeCode && x.TrxRemitance.Req_Date <= dt),
                e => e.DtmCrt <= dt);
        }

        public IList<Remitance_Balance_Unex_QTY> GetUnexecutedBalance_internal_withDT(DateTime dt, string trxOfficeCode)
        {
            // Internal-kind counterpart of GetUnexecutedBalance_withDT with the same inclusive
            // cut-off.
            return UnexecutedBalance(UnvoidedDetails(true).Where(x => x.TrxRemitance.Trx_Office_Code == trxOfficeCode && x.TrxRemitance.Req_Date <= dt),
                e => e.DtmCrt <= dt);
        }
        #endregion
    }
}
