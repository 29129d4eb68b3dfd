/*
 * Answers whether a role may open a controller, optionally a named feature.
 */
namespace Dalrilin.BLL.Interface.Application_Management
{
    public interface IMenuService
    {
        bool isAccessAllowed(string controller, long roleId);

        bool isAccessAllowed(string controller, string activity, long roleId);
    }
}
