/*
 * Service contract for business type reference data: a paged listing from a PagerDataRequest, a
 * full list, lookup by numeric id, and create, update and delete, each taking the whole
 * RefBusinessType. It declares no lookup by code.
 */
using System.Collections.Generic;
using Dalrilin.BLL;
using Dalrilin.CommBus.DomainModel;

namespace Dalrilin.CommBus.BLL.Interface
{
    public interface IRefBusinessTypeService
    {
        PagerModel GetRefBusinessTypeList(PagerDataRequest request);

        RefBusinessType GetRefBusinessTypeById(long id);

        IList<RefBusinessType> GetRefBusinessTypeAllList();

        void CreateRefBusinessType(RefBusinessType refBusinessType);

        void UpdateRefBusinessType(RefBusinessType refBusinessType);

        void DeleteRefBusinessType(RefBusinessType refBusinessType);
    }
}
