/*
 * Decides whether a principal may reach a controller and optional activity, using rights that
 * IMenuService reports for the user's RoleId.
 */
using System;
using System.Linq;

using System.Web;
using Dalrilin.BLL.Interface.Application_Management;
using Unity;
using Dalrilin.IoC;

namespace Dalrilin.Portal.Security
{
	public class PageAccessManager
	{
		public static bool IsAccessAllowed (string Controller, string Action ,CustomPrincipal User,string IP,Dalrilin.Common.ActivityType activity)
		{
			// The service is resolved from the configured container on every call.
			IMenuService _menuService = (IMenuService)UnityConfigurator.GetConfiguredContainer ().Resolve<IMenuService> ();
            if (User != null)
            {
                // Account and home controllers are open to any non-null user, compared
                // case-insensitively.
                if (string.Equals(Controller, "account", StringComparison.OrdinalIgnoreCase) || string.Equals(Controller, "home", StringComparison.OrdinalIgnoreCase))
                    return true;
                Boolean secure_action = false;
                secure_action= _menuService.isAccessAllowed(Controller, User.RoleId);

                // An activity other than None must also be allowed, checked by its enum name, so
                // both lookups must pass.
                if (activity != Common.ActivityType.None)
                    secure_action = secure_action && _menuService.isAccessAllowed(Controller, activity.ToString(), User.RoleId);
						

                return secure_action;
            }
            else
                return false;
		}


	}
}
