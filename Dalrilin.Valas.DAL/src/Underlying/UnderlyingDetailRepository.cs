/*
 * Reads underlying detail lines: either all lines of one header by Underlying_ID, or a single line
 * by transaction number.
 */
using Unity;
using Dalrilin.DAL;
using Dalrilin.DAL.Interface.Repositories;
using Dalrilin.DAL.Repositories;
using Dalrilin.Valas.DAL.DBContext;
using Dalrilin.Valas.DAL.Interface.Underlying;
using Dalrilin.Valas.DomainModel.Underlying;
using System.Data;
using System.Linq;

namespace Dalrilin.Valas.DAL.Underlying
{
    public class UnderlyingDetailRepository : BaseRepository<Underlyings_Detail>, IUnderlyingDetailRepository
    {
        private ValasContext context;

        public UnderlyingDetailRepository([Dependency("ValasContext")] IDbContext dbContext) : base(dbContext)
        {
            this.context = (ValasContext)dbContext;
        }

        public System.Collections.Generic.List<Underlyings_Detail> GetDetailByUnderlyingId(long HeaderId)
        {
            System.Collections.Generic.List<Underlyings_Detail> underlyings_detail = new System.Collections.Generic.List<Underlyings_Detail>();
            // The query result replaces the list created above, so an unmatched header yields an
            // empty list, never null.
            underlyings_detail = context.Underlyings_Detail.Where(x => x.Underlying_ID == HeaderId).ToList();
            return underlyings_detail;
        }

        public Underlyings_Detail GetDetailTrxNo(string TrxNo)
        {
            Underlyings_Detail undelying_detail = new Underlyings_Detail();
            // FirstOrDefault replaces the new instance with null when no detail carries TrxNo.
            // With several matches, no ordering fixes which one is returned.
            undelying_detail = context.Underlyings_Detail.Where(x => x.TRX_NO == TrxNo).FirstOrDefault();
            return undelying_detail;
        }
    }
}
