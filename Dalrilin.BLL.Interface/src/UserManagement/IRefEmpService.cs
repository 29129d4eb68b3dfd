/*
 * Contract with no members; RefEmpService implements it alongside the PagingService base.
 */
namespace Dalrilin.BLL.Interface.UserManagement
{
    public interface IRefEmpService
    {
    }
}
