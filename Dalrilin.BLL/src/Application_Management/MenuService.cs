using System.Linq;
using Dalrilin.BLL.Interface.Application_Management;
using Dalrilin.DAL.Interface.Repositories.Application_Management;

namespace Dalrilin.BLL.Application_Management
{
    /// <summary>
    ///     The service of the menu and page access for Dalrilin
    /// </summary>
    public class MenuService : PagingService, IMenuService
    {
        private readonly IMenuRepository m_menuRepository;
        private readonly IAuthFormFeatureRepository m_authFormFeatureRepository;

        public MenuService(IMenuRepository menuRepository, IAuthFormFeatureRepository authFormFeatureRepository)
        {
            m_menuRepository = menuRepository;
            m_authFormFeatureRepository = authFormFeatureRepository;
        }

        /// <summary>
        ///     True when the role holds a visible form with this controller name
        /// </summary>
        public bool isAccessAllowed(string controller, long roleId)
        {
            return m_menuRepository.CheckAuthForm(roleId, controller);
        }

        /// <summary>
        ///     True when the role's permission on a visible form with this controller name grants
        ///     the feature named by activity (an ActivityType name such as CREATE or READ)
        /// </summary>
        public bool isAccessAllowed(string controller, string activity, long roleId)
        {
            return m_authFormFeatureRepository.FindAll(w => w.AuthForm.RefRoleId == roleId
                    && w.AuthForm.RefForm.IsHidden == "0"
                    && w.AuthForm.RefForm.ControllerName == controller
                    && w.RefFormFeature.FeatureName == activity)
                .Any();
        }
    }
}
