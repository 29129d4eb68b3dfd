/*
 * Repository for TaskAssignment_RutePenerbangan that adds nothing beyond BaseRepository. It takes
 * the IDbContext that Unity resolves under the name "ValasContext" and also keeps it cast to
 * ValasContext, so any other context type fails at construction.
 */
using System.Data.Entity;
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
    public class TaskAssignment_RouteRepository : BaseRepository<TaskAssignment_RutePenerbangan>, ITaskAssignment_RouteRepository
    {
        private ValasContext context;

        public TaskAssignment_RouteRepository([Dependency("ValasContext")] IDbContext dbContext)
            : base(dbContext)
        {
            this.context = (ValasContext)dbContext;
        }
    }
}
