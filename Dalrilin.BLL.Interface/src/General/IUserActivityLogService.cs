/*
 * Contract with no members; UserActivityLogService implements it alongside the PagingService base.
 */
namespace Dalrilin.BLL.Interface.General
{
    public interface IUserActivityLogService
    {
    }
}
