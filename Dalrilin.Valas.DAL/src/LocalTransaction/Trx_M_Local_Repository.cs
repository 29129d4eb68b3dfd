/*
 * Reports whether a Trx_MLocal_H header with a given request number already exists, querying the
 * ValasContext injected by Unity.
 */
using Dalrilin.DAL;
using Dalrilin.DAL.Repositories;
using Dalrilin.Valas.DAL.Interface.LocalTransaction;
using Dalrilin.Valas.DAL.DBContext;
using Dalrilin.Valas.DomainModel.LocalTransaction;
using System.Linq;
using Unity;

namespace Dalrilin.Valas.DAL.LocalTransaction
{
    public class Trx_M_Local_Repository : BaseRepository<Trx_MLocal_H>, ITrx_M_Local_Repository
    {
        private ValasContext context;

        public Trx_M_Local_Repository([Dependency("ValasContext")] IDbContext dbContext)
            : base(dbContext)
        {
            context = ((ValasContext)dbContext);
        }
        
        public bool duplicateRequest(long reqno)
        {
            var data = this.context.TrxMLocalHs.Where(mobtbl => mobtbl.RequestNumber == reqno );
     
            // True when at least one row has RequestNumber equal to reqno; only the first match is
            // fetched.
            return (data.FirstOrDefault() == null) ? false : true;
        }
    }
   
}
