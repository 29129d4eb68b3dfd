/*
 * Reads overseas-transaction detail rows through the Unity-injected "ValasContext". Each lookup
 * filters TrxOverseasDetails and returns either the first match or null, or every row whose code
 * is in a given list.
 */
using Unity;
using Dalrilin.Valas.DAL.DBContext;
using Dalrilin.Valas.DAL.Interface.InternationalTrans;
using Dalrilin.Valas.DomainModel.InternationalTrans;
using Dalrilin.DAL.Repositories;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Dalrilin.Valas.DAL.InternationalTrans
{
    public class Trx_OverseasD_Repository : BaseRepository<Trx_Overseas_D>, ITrx_OverseasD_Repository
    {
        private ValasContext context;
        public Trx_OverseasD_Repository([Dependency("ValasContext")] Dalrilin.DAL.IDbContext dbContext) : base(dbContext)
        {
            // The cast throws InvalidCastException unless the injected context is a ValasContext,
            // so every query below depends on that registration.
            this.context = (DBContext.ValasContext)dbContext;
        }

        public Trx_Overseas_D GetOverseasD_ByNumber(string _OverseasDetail_No)
        {
            Trx_Overseas_D item = this.context.TrxOverseasDetails.Where(a => a.Overseas_TransCode_No == _OverseasDetail_No).FirstOrDefault();
            return item;
        }

        public Trx_Overseas_D GetOverseasD_ByTrxNo(string OverseasNo)
        {
            // Goes through the parent header's TrxOverseas_No, so a header with several details
            // returns only the first one the database yields.
            Trx_Overseas_D item = this.context.TrxOverseasDetails.Where(a => a.TrxOverseas.TrxOverseas_No == OverseasNo).FirstOrDefault();
            return item;
        }

        public Trx_Overseas_D GetOverseasD_ByTransCodeNo(string OverseasNo)
        {
            // Filters on Overseas_TransCode_No, the same field as GetOverseasD_ByNumber.
            Trx_Overseas_D item = this.context.TrxOverseasDetails.Where(a => a.Overseas_TransCode_No == OverseasNo).FirstOrDefault();
            return item;
        }


        public IList<Trx_Overseas_D> GetOverseasD_ListByCode(List<string> Code)
        {
            // The list becomes a set-membership filter, so an empty list matches no rows.
            IQueryable<Trx_Overseas_D> list = this.context.TrxOverseasDetails.Where(a => Code.Contains(a.Overseas_TransCode_No));
            return list.ToList();
        }
    }
}
