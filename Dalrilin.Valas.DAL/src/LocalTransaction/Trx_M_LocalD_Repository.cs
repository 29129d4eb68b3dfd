/*
 * Repository for Trx_MLocal_D with no members of its own: all data access comes from
 * BaseRepository over the IDbContext Unity resolves as "ValasContext", which the constructor also
 * casts to ValasContext.
 */
using System.Data.Entity;
using System.Linq.Expressions;
using Unity;
using Dalrilin.DAL;
using Dalrilin.DAL.Repositories;

using Dalrilin.Valas.DomainModel;
using Dalrilin.Valas.DomainModel.LocalTransaction;
using Dalrilin.Valas.DAL.DBContext;
using Dalrilin.Valas.DAL.Interface.LocalTransaction;

namespace Dalrilin.Valas.DAL.LocalTransaction
{
    public class Trx_M_LocalD_Repository : BaseRepository<Trx_MLocal_D>, ITrx_M_LocalD_Repository
    {
        private ValasContext context;

        public Trx_M_LocalD_Repository([Dependency("ValasContext")] IDbContext dbContext)
            : base(dbContext)
        {
            this.context = (ValasContext)dbContext;
        }
    }
}
