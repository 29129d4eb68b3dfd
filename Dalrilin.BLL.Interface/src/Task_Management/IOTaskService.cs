/*
 * Contract with no members; OTaskService implements it alongside the PagingService base.
 */
namespace Dalrilin.BLL.Interface.Task_Management
{
    public interface IOTaskService
    {
    }
}
