/*
 * Contract with no members; RefOfficeService implements it alongside the PagingService base.
 */
namespace Dalrilin.BLL.Interface.Organization
{
    public interface IRefOfficeService
    {
    }
}
