/*
 * Contract with no members; CompanyService implements it alongside the PagingService base.
 */
namespace Dalrilin.BLL.Interface.Organization
{
    public interface ICompanyService
    {
    }
}
