/*
 * Runs read-only lookups of counterpart rows against the shared ACCMT context, by code, name, id,
 * type code or an id list. The base repository and this class wrap the same context object, cast
 * once in the constructor. The queries that join on or filter by type code go through the
 * CounterPart_Type link via Counter_Part_TypeId. Methods returning IQueryable or an Include query
 * run nothing until enumerated, while the ToList ones load rows at once.
 */
using Unity;
using Dalrilin.CommBus.ACCMT.DAL.Interface;
using Dalrilin.CommBus.ACCMT.DomainModel;
using Dalrilin.DAL;
using Dalrilin.DAL.Interface;
using Dalrilin.DAL.Repositories;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;

namespace Dalrilin.CommBus.ACCMT.DAL
{
    public class CounterPartRepository : BaseRepository<Counter_Part>, ICounterPartRepository
    {
        private ACCMTContext context;

        /// <summary>
        /// Throws InvalidCastException if the injected context is not an ACCMTContext, since the
        /// cast below is direct.
        /// </summary>
        public CounterPartRepository([Dependency(nameof(ACCMTContext))] IDbContext dbContext) : base(dbContext)
        {
            context = (ACCMTContext)dbContext;
        }
        /// <summary>
        /// Returns the query unexecuted and non-generic, so callers must cast or enumerate it to
        /// reach Counter_Part rows.
        /// </summary>
        public IQueryable GetCounterPartList()
        {
            var model = from CP in context.CounterParts
                        select CP;
            return model;
        }

        /// <summary>
        /// Deferred: each enumeration of the result sends a new query, with the type row loaded
        /// eagerly.
        /// </summary>
        public IEnumerable<Counter_Part> GetCounterPartAllList()
        {
            var model = context.CounterParts.Include(x => x.CounterPart_Type);
            return model;
        }

        /// <summary>
        /// The inner join drops counterparts whose type id has no matching type row; with several
        /// matches the pick has no set order.
        /// </summary>
        public Counter_Part GetCounterPartByCode(string _CounterPart_Code)
        {
            var model = from CP_CPT in context.CounterParts
                        join CPT in context.CounterPartTypes
                        on CP_CPT.Counter_Part_TypeId equals CPT.Id
                       
                        where CP_CPT.CP_Code == _CounterPart_Code 
                        select CP_CPT;
            return model.FirstOrDefault();
        }
        /// <summary>
        /// No Include here, so the type is not loaded eagerly; null when no name matches.
        /// </summary>
        public Counter_Part GetCounterPartByName(string _Name)
        {
            var model = context.CounterParts.Where(CP_CPT => CP_CPT.CP_Name == _Name);
            return model.FirstOrDefault();
        }
        /// <summary>
        /// Returns null for an unknown id.
        /// </summary>
        public Counter_Part GetCounterPartWithCPTypeByID(long id)
        {
            var data = context.CounterParts.Include(x => x.CounterPart_Type).Where(f => f.Id.Equals(id)).FirstOrDefault();
            return data;
        }

        /// <summary>
        /// Matches only when both the counterpart code and its type's code agree, e.g. code "A"
        /// under the wrong type code gives null.
        /// </summary>
        public Counter_Part GetCounterPartManualByCode(string _CounterPart_TypeCode, string _CPCode)
        {
            var model = from CP_CPT in context.CounterParts
                        join CPT in context.CounterPartTypes
                        on CP_CPT.Counter_Part_TypeId equals CPT.Id
                        where CP_CPT.CP_Code == _CPCode
                              && CPT.CounterPartType_Code == _CounterPart_TypeCode
                        select CP_CPT;
            return model.FirstOrDefault();
        }
        /// <summary>
        /// Materialized at once; an unknown type code yields an empty list, not null.
        /// </summary>
        public IEnumerable<Counter_Part> GetCounterPartByTypeCode(string _CounterPart_TypeCode)
        {
            var model = from CP_CPT in context.CounterParts
                        join CPT in context.CounterPartTypes
                        on CP_CPT.Counter_Part_TypeId equals CPT.Id

                        where CPT.CounterPartType_Code == _CounterPart_TypeCode
                        select CP_CPT;
            return model.ToList();
        }
        /// <summary>
        /// The navigation filter becomes a join in SQL, and Include loads the type for each
        /// returned row.
        /// </summary>
        public IList<Counter_Part> GetCounterPartForOffice()
        {
            var model = context.CounterParts.Where(x => x.CounterPart_Type.CounterPartType_Code == "001" || x.CounterPart_Type.CounterPartType_Code=="002").Include(x => x.CounterPart_Type).ToList();
            return model;
        }

        /// <summary>
        /// Picks an arbitrary row if several have type code "001", as there is no ordering.
        /// </summary>
        public Counter_Part GetCounterPartForHO()
        {
            var model = context.CounterParts.Where(x => x.CounterPart_Type.CounterPartType_Code == "001").Include(x => x.CounterPart_Type).FirstOrDefault();
            return model;
        }
        /// <summary>
        /// Contains becomes an SQL IN list; an empty id list gives an empty result, and repeated
        /// ids return each row once.
        /// </summary>
        public IList<Counter_Part> GetCounterPartsByCPID(List<long> CPID)
        {
            var CounterPart = context.CounterParts.Where(x => CPID.Contains(x.Id)).Include(x => x.CounterPart_Type).ToList();
            return CounterPart;
        }
    }
}
