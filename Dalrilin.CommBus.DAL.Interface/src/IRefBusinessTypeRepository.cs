/*
 * Data access for RefBusinessType on top of IRepository<RefBusinessType>. It adds a full list and
 * a non-generic IQueryable listing, which gives callers no element type.
 */
using System.Collections.Generic;
using System.Linq;
using Dalrilin.CommBus.DomainModel;
using Dalrilin.DAL.Interface.Repositories;

namespace Dalrilin.CommBus.DAL.Interface
{
    public interface IRefBusinessTypeRepository : IRepository<RefBusinessType>
    {
        IQueryable GetRefBusinessTypeList();

        IList<RefBusinessType> GetRefBusinessTypeAllList();
    }
}
