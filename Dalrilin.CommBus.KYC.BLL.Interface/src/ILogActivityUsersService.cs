/*
 * Write-only service contract: CreateLog records a LogActivityUsers entry, and the interface gives
 * no way to read entries back.
 */
using Dalrilin.BLL;
using Dalrilin.CommBus.KYC.DomainModel;

namespace Dalrilin.CommBus.KYC.BLL.Interface
{
    /// <summary>
    /// User activity log.
    /// </summary>
    public interface ILogActivityUsersService
    {
        void CreateLog(LogActivityUsers logactivityusers);
    }
}
