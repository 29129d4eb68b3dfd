/*
 * Gives Hist_Task rows the generic base repository operations, bound to the context Unity resolves
 * under the name "AMContext".
 */
using Unity;
using Dalrilin.DAL.DBContext;
using Dalrilin.DAL.Interface.Repositories.Task_Management;
using Dalrilin.DomainModel.Task_Management;
using System.Data.Entity;
using System.Data.SqlClient;
using System.Data.SqlTypes;

namespace Dalrilin.DAL.Repositories.Task_Management
{
    public class HistTaskReposistory : BaseRepository<Hist_Task>, IHistTaskRepostiory
    {
        AMContext context;
        /// <summary>
        /// The injected context must be an AMContext, or the cast below throws.
        /// </summary>
        public HistTaskReposistory([Dependency("AMContext")] IDbContext dbContext)
            : base(dbContext)
        {
            context = (AMContext)dbContext;
        }
    }
}
