using Unity;
using Dalrilin.BLL.Interface.General;
using Dalrilin.DAL.Interface.Repositories.General;
using Dalrilin.DAL.Interface.UnitOfWork;

namespace Dalrilin.BLL.General
{
    /// <summary>
    ///     The service of the office hour settings for Dalrilin
    /// </summary>
    public class OfficeHourSettingService : PagingService, IOfficeHourSettingService
    {
        private readonly IUnitOfWorkFactory m_unitOfWorkFactory;
        private readonly IOfficeHourSettingRepository m_officeHourSettingRepository;

        /// <summary>
        /// The unit-of-work factory comes from the Unity registration named "AMContextUoW".
        /// </summary>
        public OfficeHourSettingService(IOfficeHourSettingRepository officeHourSettingRepository,
            [Dependency("AMContextUoW")] IUnitOfWorkFactory unitOfWorkFactory)
        {
            m_unitOfWorkFactory = unitOfWorkFactory;
            m_officeHourSettingRepository = officeHourSettingRepository;
        }
    }
}
