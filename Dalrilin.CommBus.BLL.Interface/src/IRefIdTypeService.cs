/*
 * Service contract for identity document types: paged and full listings, lookups by id and by
 * code, and create, update and delete of whole RefIdType entities.
 */
using System.Collections.Generic;
using Dalrilin.BLL;
using Dalrilin.CommBus.DomainModel;

namespace Dalrilin.CommBus.BLL.Interface
{
    public interface IRefIdTypeService
    {
        PagerModel GetRefIdTypeList(PagerDataRequest request);

        IList<RefIdType> GetRefIdTypeAllList();

        RefIdType GetRefIdTypeById(long id);

        void CreateRefIdType(RefIdType refIdType);

        void UpdateRefIdType(RefIdType refIdType);

        void DeleteRefIdType(RefIdType refIdType);

        RefIdType GetRefIdTypeByCode(string refIdTypeCode);
    }
}
