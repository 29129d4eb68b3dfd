using Unity;
using Dalrilin.BLL.Interface.General;
using Dalrilin.DAL.Interface.Repositories.General;
using Dalrilin.DAL.Interface.UnitOfWork;
using Dalrilin.DomainModel.General;

namespace Dalrilin.BLL.General
{
    /// <summary>
    ///     The service of the application settings for Dalrilin
    /// </summary>
    public class GeneralSettingService : PagingService, IGeneralSettingService
    {
        private readonly IUnitOfWorkFactory m_unitOfWorkFactory;
        private readonly IGeneralSettingRepository m_generalSettingRepository;

        /// <summary>
        /// The unit-of-work factory comes from the Unity registration named "AMContextUoW".
        /// </summary>
        public GeneralSettingService(IGeneralSettingRepository generalSettingRepository,
            [Dependency("AMContextUoW")] IUnitOfWorkFactory unitOfWorkFactory)
        {
            m_unitOfWorkFactory = unitOfWorkFactory;
            m_generalSettingRepository = generalSettingRepository;
        }

        /// <summary>
        ///     Get GeneralSetting by gsCode; null when no setting has that code
        /// </summary>
        public GeneralSetting GetGeneralSettingByCode(string gsCode)
        {
            return m_generalSettingRepository.GetGeneralSettingByCode(gsCode);
        }
    }
}
