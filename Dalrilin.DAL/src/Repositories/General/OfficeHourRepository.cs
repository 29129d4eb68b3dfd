/*
 * Reads office-hour settings from AMContext, either for one office code or as lists. The lists are
 * limited to settings whose OfficeCode matches a RefOffice.
 */
using Unity;
using Dalrilin.DAL.DBContext;
using Dalrilin.DAL.Interface.Repositories.General;
using Dalrilin.DomainModel.General;
using Dalrilin.DomainModel.Organization;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Web;

namespace Dalrilin.DAL.Repositories.General
{
    public class OfficeHourRepository : BaseRepository<OfficeHourSetting>, IOfficeHourSettingRepository
    {
        private AMContext context;

        public OfficeHourRepository([Dependency("AMContext")] IDbContext dbContext)
            : base(dbContext)
        {
            // The cast throws InvalidCastException unless the injected context is an AMContext.
            context = (AMContext)dbContext;
        }
        public OfficeHourSetting GetOfficeHourSettingByOffice(string officecode)
        {
            // Unlike the lists below, this lookup has no join, so it can return a setting whose
            // office code has no RefOffice row.
            var query = context.OfficeHourSettings.Where(w => w.OfficeCode == officecode).FirstOrDefault();
            return query;
        }
        public IList<OfficeHourSetting> GetOfficeHourSettingAllList()
        {
            // The inner join drops settings with no matching RefOffice, and repeats a setting once
            // per RefOffice that shares its code.
            var query = (from OfficeHr in context.OfficeHourSettings
                         join ROffice in context.RefOffices on OfficeHr.OfficeCode equals ROffice.OfficeCode
                         select OfficeHr
                          ).ToList();
            return query;
        }
        public IList<OfficeHourSetting> GetOfficeHourSettingAllListActive()
        {
            // Same join as the full list, with inactive settings filtered out in the query.
            var query = (from OfficeHr in context.OfficeHourSettings
                         join ROffice in context.RefOffices on OfficeHr.OfficeCode equals ROffice.OfficeCode
                         where OfficeHr.IsActive == true
                         select OfficeHr
                          ).ToList();
            return query;
        }
    }
}
