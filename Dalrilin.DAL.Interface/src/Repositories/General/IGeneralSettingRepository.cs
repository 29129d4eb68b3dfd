/*
 * Reads application settings: an untyped query, every row, or one setting by GsCode.
 * GetGeneralSettingListByName and GetGeneralSettingListByNameLike both return lists, so a name may
 * match several settings.
 */
using System.Collections.Generic;
using System.Linq;
using Dalrilin.DomainModel.General;

namespace Dalrilin.DAL.Interface.Repositories.General
{
    public interface IGeneralSettingRepository : IRepository<GeneralSetting>
    {
        IQueryable GetGeneralSettingList();

        IList<GeneralSetting> GetGeneralSettingAllList();

        GeneralSetting GetGeneralSettingByCode(string gsCode);

        IList<GeneralSetting> GetGeneralSettingListByName(string gsNama);

        IList<GeneralSetting> GetGeneralSettingListByNameLike(string gsNama);
    }
}
