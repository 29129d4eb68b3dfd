/*
 * Data access for RefBank on top of IRepository<RefBank>, adding a non-generic IQueryable listing
 * and a full list.
 */
using System.Collections.Generic;
using System.Linq;
using Dalrilin.CommBus.DomainModel;
using Dalrilin.DAL.Interface.Repositories;

namespace Dalrilin.CommBus.DAL.Interface
{
    public interface IRefBankRepository : IRepository<RefBank>
    {
        IQueryable GetRefBankList();

        IList<RefBank> GetRefBankAllList();
    }
}
