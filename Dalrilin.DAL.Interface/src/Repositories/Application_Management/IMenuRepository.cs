using System.Collections.Generic;
using Dalrilin.DomainModel.Application_Management;

namespace Dalrilin.DAL.Interface.Repositories.Application_Management
{
    /// <summary>
    /// Menu queries over forms, folders and form permissions (MenuRepository).
    /// </summary>
    public interface IMenuRepository
    {
        IEnumerable<RefForm> GetAuthFormByRoleId(bool IsOpen, long roleId, string username);

        bool CheckAuthForm(long roleId, string controllerName);

        IEnumerable<RefFolder> GetAllFolder();

        RefFolder GetFolderById(long id);
    }
}
