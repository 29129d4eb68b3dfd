/*
 * Fetches one GeneralSetting by its code; GeneralSettingService forwards this to its repository.
 */
using Dalrilin.DomainModel.General;

namespace Dalrilin.BLL.Interface.General
{
    public interface IGeneralSettingService
    {
        GeneralSetting GetGeneralSettingByCode(string gsCode);
    }
}
