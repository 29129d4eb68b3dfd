/*
 * Reads reference master records from the shared context in four forms: as a column projection, as
 * full entities, by their own code, or filtered by the code of their master type. Each method
 * queries the context directly, not through the base repository.
 */
using Unity;
using Dalrilin.DAL.DBContext;
using Dalrilin.DAL.Interface.Repositories;
using Dalrilin.DAL.Interface.Repositories.General;
using Dalrilin.DomainModel.Application_Management;
using Dalrilin.DomainModel.General;
using System.Collections.Generic;
using System.Linq;

namespace Dalrilin.DAL.Repositories.General
{
    public class RefMasterRepository : BaseRepository<RefMaster>, IRefMasterRepository
    {
        private AMContext context;

        /// <summary>
        /// The container injects the context registered as "AMContext", and the cast throws if a
        /// different context type arrives.
        /// </summary>
        public RefMasterRepository([Dependency("AMContext")] IDbContext dbContext) : base(dbContext)
        {
            context = (AMContext)dbContext;
        }

        /// <summary>
        /// Returns a deferred query of anonymous rows, so nothing runs until the caller enumerates
        /// it. Callers see only the non-generic IQueryable.
        /// </summary>
        public IQueryable GetRefMasterList()
        {
            var refMasterList = context.RefMasters
                                .Select(refMaster => new
                                {

                                    refMaster.RefMasterId,
                                    refMaster.MasterCode,
                                    refMaster.Desc,
                                    refMaster.IsActive,
                                    refMaster.RefMasterTypeCode

                                }); ;

            return refMasterList;
        }

        public IList<RefMaster> GetRefMasterAllList()
        {
            var entityParameter = context.RefMasters.ToList();
            return entityParameter;

        }


        public RefMaster GetRefMasterByCode(string refMasterCode)
        {
            // Gives null when no code matches and the first match when several do.
            var entityParameter = context.RefMasters.Where(w => w.MasterCode == refMasterCode).FirstOrDefault();
            return entityParameter;
        }
        public IList<RefMaster> GetRefMasterListByRefMasterTypeCode(string refMasterTypeCode)
        {
            var entityParameter = context.RefMasters.Where(w => w.RefMasterType.RefMasterTypeCode == refMasterTypeCode).ToList<RefMaster>();
            return entityParameter;

        }
    }
}
