/*
 * Serves master type records from the shared context as a three-column projection, as the whole
 * table of entities, or as one type looked up by its code.
 */
using System.Collections.Generic;
using System.Linq;
using Dalrilin.DAL.DBContext;
using Unity;
using Dalrilin.DomainModel.General;
using Dalrilin.DAL.Interface.Repositories;
using Dalrilin.DAL.Interface.Repositories.General;

namespace Dalrilin.DAL.Repositories.General
{
    public class RefMasterTypeRepository : BaseRepository<RefMasterType>, IRefMasterTypeRepository
    {
        private AMContext context;
        /// <summary>
        /// The container supplies the "AMContext" registration, which the cast requires to be an
        /// AMContext.
        /// </summary>
        public RefMasterTypeRepository([Dependency("AMContext")] IDbContext dbContext) : base(dbContext)
        {
            context = (AMContext)dbContext;
        }
        /// <summary>
        /// The anonymous projection stays a deferred query and runs only when the caller enumerates
        /// it.
        /// </summary>
        public IQueryable GetRefMasterTypeList()
        {
            var refMasterTypeList = context.RefMasterTypes
                                .Select(refMasterType => new
                                {
                                    refMasterType.RefMasterTypeCode,
                                    refMasterType.Desc,
                                    refMasterType.IsActive,

                                }); ;
            return refMasterTypeList;
        }
        public IList<RefMasterType> GetRefMasterTypeAllList()
        {
            var entityParameter = context.RefMasterTypes.ToList();
            return entityParameter;
        }
        public RefMasterType GetRefMasterTypeByCode(string refMasterTypeCode)
        {
            // With no match the result is null; with duplicate codes the first row found wins.
            var entityParameter = context.RefMasterTypes.Where(w => w.RefMasterTypeCode == refMasterTypeCode).FirstOrDefault();
            return entityParameter;
        }
    }
}
