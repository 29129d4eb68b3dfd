/*
 * Reads office working-hour settings: one setting by office code, matched against
 * OfficeHourSetting.OfficeCode, and two full lists, the second named for active rows.
 */
using System.Collections.Generic;
using Dalrilin.DomainModel.General;

namespace Dalrilin.DAL.Interface.Repositories.General
{
    public interface IOfficeHourSettingRepository : IRepository<OfficeHourSetting>
    {
        OfficeHourSetting GetOfficeHourSettingByOffice(string officecode);

        IList<OfficeHourSetting> GetOfficeHourSettingAllList();

        IList<OfficeHourSetting> GetOfficeHourSettingAllListActive();
    }
}
