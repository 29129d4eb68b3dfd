using Dalrilin.CommBus.KYC.DomainModel;
using Dalrilin.DAL.Interface.Repositories;
using System.Collections.Generic;
using System.Linq;

namespace Dalrilin.CommBus.KYC.DAL.Interface
{
    /// <summary>
    /// Customer levels, listed or looked up by code.
    /// </summary>
    public interface IRefCustLevelRepository : IRepository<RefCustLevel>
    {
        IQueryable GetRefCustLevelList();
        RefCustLevel GetRefCustLevelByCode(string custLevelCode);
        IList<RefCustLevel> GetRefCustLevelAllList();
    }
}
