/*
 * Looks up the RateInput row recorded for one transaction date.
 */
using Unity;
using Dalrilin.DAL;
using Dalrilin.DAL.Interface.Repositories;
using Dalrilin.DAL.Repositories;
using Dalrilin.Valas.DAL.DBContext;
using Dalrilin.Valas.DAL.Interface.Underlying;
using Dalrilin.Valas.DomainModel.Underlying;
using System;
using System.Data;
using System.Linq;

namespace Dalrilin.Valas.DAL.Underlying
{
    public class RateInputRepository : BaseRepository<RateInput>, IRateInputRepository
    {
        private ValasContext context;

        public RateInputRepository([Dependency("ValasContext")]IDbContext dbContext) : base(dbContext)
        {
            this.context = (ValasContext)dbContext;
        }

        public RateInput FindByDate(DateTime date)
        {
            // The >= and <= bounds on the same value amount to equality, so a date with a time of
            // day matches only a row stamped at that exact instant; null comes back when nothing
            // matches.
            var Rate = context.RateInput.Where(x => x.TRX_DATE >= date && x.TRX_DATE <= date).FirstOrDefault();
            return Rate;
        }
    }
}
