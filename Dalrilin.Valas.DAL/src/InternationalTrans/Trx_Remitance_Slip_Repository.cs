/*
 * Looks up remittance slips for one remittance, either by its numeric id or by its remittance
 * number, through the injected context cast to ValasContext. Both queries return every matching
 * slip, or an empty list when there is none.
 */
using Unity;
using Dalrilin.DAL;
using Dalrilin.DAL.Repositories;
using Dalrilin.Valas.DAL.DBContext;
using Dalrilin.Valas.DAL.Interface.InternationalTrans;
using Dalrilin.Valas.DomainModel.InternationalTrans;
using System.Collections.Generic;
using System.Linq;

namespace Dalrilin.Valas.DAL.InternationalTrans
{
    public class Trx_Remitance_Slip_Repository : BaseRepository<Trx_Remitance_Slip>, ITrx_Remitance_Slip_Repository
    {
        ValasContext context;

        public Trx_Remitance_Slip_Repository([Dependency("ValasContext")] IDbContext dbContext)

            : base(dbContext)

        {

            // The cast throws InvalidCastException if the injected context is not a ValasContext.
            context = (ValasContext)dbContext;

        }

        public IList<Trx_Remitance_Slip> GetSlip_ByRemitanceId(long Id)
        {
            var result = context.Trx_Remitance_Slips.Where(a => a.remitanceId == Id).ToList();
            return result;
        }

        public List<Trx_Remitance_Slip> GetSlip_ByRemitanceNo(string RemitanceNo)
        {
            // Matching is an equality test on Remitance_No.
            var result = context.Trx_Remitance_Slips.Where(a => a.Remitance_No == RemitanceNo).ToList();
            return result;
        }

    }

}
