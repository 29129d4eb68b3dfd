/*
 * Service contract for the bank reference list: a paged listing driven by a PagerDataRequest, a
 * full list, lookups by id or by bank code, and create, update and delete of whole RefBank
 * entities.
 */
using System.Collections.Generic;
using Dalrilin.BLL;
using Dalrilin.CommBus.DomainModel;

namespace Dalrilin.CommBus.BLL.Interface
{
    public interface IRefBankService
    {
        PagerModel GetRefBankList(PagerDataRequest request);

        IList<RefBank> GetRefBankAllList();

        RefBank GetRefBankById(long id);

        RefBank GetRefBankByCode(string bankCode);

        void CreateRefBank(RefBank refBank);

        void UpdateRefBank(RefBank refBank);

        void DeleteRefBank(RefBank refBank);
    }
}
