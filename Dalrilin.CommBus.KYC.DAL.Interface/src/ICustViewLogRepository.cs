/*
 * Adds to IRepository<CustViewLog> a query and a full list of view-log rows.
 */
using Dalrilin.CommBus.KYC.DomainModel;
using Dalrilin.DAL.Interface.Repositories;
using System.Collections.Generic;
using System.Linq;

namespace Dalrilin.CommBus.KYC.DAL.Interface
{
    /// <summary>
    /// Rows recording who viewed which customer.
    /// </summary>
    public interface ICustViewLogRepository : IRepository<CustViewLog>
    {
        /// <summary>
        /// Untyped IQueryable, so its elements need a cast.
        /// </summary>
        IQueryable GetCustViewLogList();
        IList<CustViewLog> GetCustViewLogAllList();
    }
}
