/*
 * Read access to menu forms through the AMContext resolved from Unity as "AMContext". One method
 * builds a deferred projection with the columns needed to place a form in the menu; the other
 * loads every form entity.
 */
using System.Collections.Generic;
using Unity;
using System.Linq;

using Dalrilin.DAL.DBContext;
using Dalrilin.DAL.Interface.Repositories.Application_Management;

using Dalrilin.DomainModel.Application_Management;

namespace Dalrilin.DAL.Repositories.Application_Management
{
    public class RefFormRepository : BaseRepository<RefForm>, IRefFormRepository
    {
        private AMContext context;

        public RefFormRepository([Dependency("AMContext")]IDbContext dbContext) : base(dbContext)
        {
            // This cast throws InvalidCastException at construction if the named registration
            // resolves to a different context type.
            this.context = (AMContext)dbContext;
        }

        public IQueryable GetRefFormList()
        {
            // The projection keeps RefFolderId so callers can group forms under their folder and
            // OrderNo so they can order them; the query runs only when enumerated.
            IQueryable query = from refForm in context.RefForms
                               select new
                               {
                                   refForm.RefFormId,
                                   refForm.FormName,
                                   refForm.FormUrl,
                                   refForm.OrderNo,
                                   refForm.IsHidden,
                                   refForm.ControllerName,
                                   refForm.RefFolderId
                               };
            return query;
        }

        public IList<RefForm> GetRefFormAllList()
        {
            // ToList runs immediately and materializes every form entity, with no filtering on
            // IsHidden.
            IList<RefForm> result = context.RefForms.ToList();
            return result;
        }
    }
}
