/*
 * Reads counterpart type rows from the ACCMT context that is also handed to the base repository.
 * Lists come back as deferred queries, and the code lookup returns one row or null.
 */
using Unity;
using Dalrilin.CommBus.ACCMT.DAL.Interface;
using Dalrilin.CommBus.ACCMT.DomainModel;
using Dalrilin.DAL;
using Dalrilin.DAL.Interface;
using Dalrilin.DAL.Repositories;
using System.Collections.Generic;
using System.Linq;

namespace Dalrilin.CommBus.ACCMT.DAL
{
    public class CounterPartTypeRepository : BaseRepository<Counter_Part_Type>, ICounterPartTypeRepository
    {
        private ACCMTContext context;
        public CounterPartTypeRepository([Dependency(nameof(ACCMTContext))]IDbContext dbContext) : base(dbContext)
        {
            context = (ACCMTContext)dbContext;
        }
        /// <summary>
        /// Unexecuted, non-generic query; callers must cast or enumerate it.
        /// </summary>
        public IQueryable GetCounterPartTypeList()
        {
            var model = from CP in context.CounterPartTypes
                        select CP;
            return model;
        }

        /// <summary>
        /// AsEnumerable keeps execution deferred, so any later LINQ runs in memory after all rows
        /// load.
        /// </summary>
        public IEnumerable<Counter_Part_Type> GetCounterPartTypeAllList()
        {
            var model = context.CounterPartTypes.AsEnumerable();
            return model;
        }

        /// <summary>
        /// Null when no type has this code; with duplicates the first returned row wins.
        /// </summary>
        public Counter_Part_Type GetCounterPartTypeByCode(string CounterPartType_Code)
        {
            var model = context.CounterPartTypes.Where(x=>x.CounterPartType_Code== CounterPartType_Code).FirstOrDefault();
            return model;
        }
    }
}
