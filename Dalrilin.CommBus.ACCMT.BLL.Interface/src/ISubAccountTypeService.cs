/*
 * Declares the sub-account types: paged and full lists, lookups by id or by code, and a lookup and
 * an availability check scoped to one account id.
 */
using Dalrilin.BLL;
using System.Collections.Generic;

namespace Dalrilin.CommBus.ACCMT.BLL.Interface
{
    /// <summary>
    /// Sub-account types of master accounts.
    /// </summary>
    public interface ISubAccountTypeService
    {
        PagerModel GetSubAccTypeList(PagerDataRequest request);
        IList<DomainModel.SubAccount_Type> GetSubAccTypeAllList();
        DomainModel.SubAccount_Type GetSubAccTypeByCode(string _SubAcc_TypeCode);
        DomainModel.SubAccount_Type GetSubAccType(long id);
        /// <summary>
        /// Narrows the code lookup of GetSubAccTypeByCode to a single account id.
        /// </summary>
        DomainModel.SubAccount_Type GetSubAccTypeByCodeAcc(string _SubAcc_TypeCode, long AccId);
        bool IsSubAccTypeCodeAvailable(string _SubAccType_Code, long AccId);
    }
}
