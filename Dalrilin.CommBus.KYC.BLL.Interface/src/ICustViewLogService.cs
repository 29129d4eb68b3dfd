/*
 * Service contract for the customer view log: paged listing, paged keyword search, a full list,
 * lookup by id, and create only, with no update or delete.
 */
using Dalrilin.BLL;
using Dalrilin.CommBus.KYC.DomainModel;
using System.Collections.Generic;

namespace Dalrilin.CommBus.KYC.BLL.Interface
{
    /// <summary>
    /// Log of who viewed which customer.
    /// </summary>
    public interface ICustViewLogService
    {
        PagerModel GetCustViewLogList(PagerDataRequest request);
        PagerModel SearchCustViewLogByKeyword(PagerDataRequest request);
        IList<CustViewLog> GetCustViewLogAllList();
        CustViewLog GetCustViewLogById(long id);
        void CreateCustViewLog(CustViewLog custviewlog);
    }
}
