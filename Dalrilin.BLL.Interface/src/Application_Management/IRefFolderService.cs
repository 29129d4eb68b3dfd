/*
 * Contract with no members; RefFolderService implements it alongside the PagingService base.
 */
namespace Dalrilin.BLL.Interface.Application_Management
{
    public interface IRefFolderService
    {
    }
}
