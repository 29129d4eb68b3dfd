using Microsoft.Practices.Unity;
using Dalrilin.DAL;
using Dalrilin.DAL.Repositories;
using Dalrilin.Valas.DAL.DBContext;
using Dalrilin.Valas.DomainModel.InternationalTrans;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Dalrilin.Valas.DAL.InternationalTrans
{
    public class Trx_RemitanceD_Repository : BaseRepository<Dalrilin.Valas.DomainModel.InternationalTrans.Trx_Remitance_D>, Dalrilin.Valas.DAL.Interface.InternationalTrans.ITrx_RemitanceD_Repository
    {
        private ValasContext context;

        /// <summary>
        /// The cast fails with InvalidCastException unless the injected context is a ValasContext.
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
            // Both date bounds are inclusive; a dtto with midnight time excludes later requests on
            // that day.
            result = context.TrxRemitance_Details.Where(a => a.TrxRemitance.TrxRemitance_Status.HasConfirm == hasConfirm && a.TrxRemitance.Req_Date >= dtfrom && a.TrxRemitance.Req_Date <= dtto).ToList();
            return result;
        }


        public IList<Trx_Remitance_D> GetRemitanceDetailGroupByCurr(string trxOfficeCode)
        {
            // Only requests whose IsCustomer value is 0 to 3 are returned; any other value is left
            // out.
            var isCustomer = new int[] { 0, 1, 2, 3 };

            // The whole matching set is loaded into memory; nothing is grouped here despite the
            // method name.
            IList<Trx_Remitance_D> result = context.TrxRemitance_Details.Where(x => x.TrxRemitance.TrxRemitance_Status.IsVoid == 0 && (isCustomer.Contains(x.TrxRemitance.IsCustomer)) && x.TrxRemitance.Trx_Office_Code == trxOfficeCode).ToList();
            return result;
        }


        /// <summary>
        /// Returns the detail with the highest Id among those linked to the execution reference, or
        /// null when none is linked.
        /// </summary>
        public Dalrilin.Valas.DomainModel.InternationalTrans.Trx_Remitance_D GetTransRemitanceDetailByRefExe(long RefExeId)
        {
            Dalrilin.Valas.DomainModel.InternationalTrans.Trx_Remitance_D result = context.TrxRemitance_Details.
               Where(x => x.RefRemitanceExeId == RefExeId)
               .OrderByDescending(x => x.Id).FirstOrDefault();
            return result;
        }
    }
}
