/*
 * Reads Trx_CheckIn_D detail rows by going through their parent check-ins, which are joined to the
 * status set and filtered by the parent's creation time before the details are flattened into one
 * list.
 */
using System;
using System.Linq;
using System.Data;
using System.Data.Entity;
using System.Collections;
using System.Collections.Generic;
using System.Linq.Expressions;
using Unity;
using Dalrilin.DAL;
using Dalrilin.DAL.Repositories;

using Dalrilin.Valas.DomainModel;
using Dalrilin.Valas.DomainModel.InternationalTrans;
using Dalrilin.Valas.DAL.DBContext;
using Dalrilin.Valas.DAL.Interface.InternationalTrans;

namespace Dalrilin.Valas.DAL.InternationalTrans
{
    public class Trx_CheckIn_D_Repository : BaseRepository<Trx_CheckIn_D>, ITrx_CheckIn_D_Repository
    {
        private ValasContext context;

        public Trx_CheckIn_D_Repository([Dependency("ValasContext")] IDbContext dbContext)
            : base(dbContext)
        {
            this.context = (ValasContext)dbContext;
        }

        /// <summary>
        /// Both bounds are inclusive and compare full DateTime values, so a dtto at midnight
        /// excludes check-ins created later that same day; the filter runs in the database, and the
        /// result is an empty list, not null, when nothing matches.
        /// </summary>
        public IList<Trx_CheckIn_D> GetCheckIn_D_AllListSearchByDate(DateTime dtfrom, DateTime dtto)
        {
            List<Trx_CheckIn_D> models = null;


            // The inner join keeps only check-ins whose Id also appears in TrxCheckInStatus, and
            // returns the detail rows of each matching check-in once per matching status row.
            models = context.TrxCheckIns
            .Join(context.TrxCheckInStatus,
            a => a.Id,
            b => b.Id,
            (a, b) => new { a, b })
            .Where(h => h.a.DtmCrt >= dtfrom && h.a.DtmCrt <= dtto)
            .SelectMany(h => h.a.TrxCheckInDetails).ToList();

            return models;
        }
    }
}
