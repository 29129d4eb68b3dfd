/*
 * Contract with no members; MasterSequenceService implements it alongside the PagingService base.
 */
namespace Dalrilin.BLL.Interface.General
{
    public interface IMasterSequenceService
    {
    }
}
