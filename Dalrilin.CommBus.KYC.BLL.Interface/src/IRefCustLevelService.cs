/*
 * Service contract for customer levels: paged and full listings, lookup by id or by level code,
 * create, update and delete, and a paged keyword search.
 */
using Dalrilin.BLL;
using Dalrilin.CommBus.KYC.DomainModel;
using System.Collections.Generic;

namespace Dalrilin.CommBus.KYC.BLL.Interface
{
    /// <summary>
    /// Customer levels.
    /// </summary>
    public interface IRefCustLevelService
    {
        PagerModel GetRefCustLevelList(PagerDataRequest request);
        IList<RefCustLevel> GetRefCustLevelAllList();
        RefCustLevel GetRefCustLevelById(long id);
        /// <summary>
        /// Looks a level up by its code string and returns one RefCustLevel.
        /// </summary>
        RefCustLevel GetRefCustLevelByCode(string lvlcode);
        void CreateRefCustLevel(RefCustLevel refCustLevel);
        void UpdateRefCustLevel(RefCustLevel refCustLevel);
        void DeleteRefCustLevel(RefCustLevel refCustLevel);
        /// <summary>
        /// Like GetRefCustLevelList, it takes a PagerDataRequest and returns a PagerModel.
        /// </summary>
        PagerModel SearchRefCustLevelByKeyword(PagerDataRequest request);
    }
}
