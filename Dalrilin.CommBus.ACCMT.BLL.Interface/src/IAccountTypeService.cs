/*
 * Declares the account-type operations of the business layer: a paged list through
 * PagerDataRequest and PagerModel, full and active lists, lookups by code or id, create, update,
 * and two code-and-name checks.
 */
using Dalrilin.BLL;
using Dalrilin.CommBus.ACCMT.DomainModel;
using System.Collections.Generic;

namespace Dalrilin.CommBus.ACCMT.BLL.Interface
{
    /// <summary>
    /// Account types; create and update refuse a code and name already used.
    /// </summary>
    public interface IAccountTypeService
    {
        PagerModel GetAccTypeList(PagerDataRequest request);
        /// <summary>
        /// Returns IEnumerable rather than the IList of the full list, so a caller that needs Count
        /// or indexing must materialise it first.
        /// </summary>
        IEnumerable<Account_Type> GetAccTypeAllListActive();
        IList<Account_Type> GetAccTypeAllList();
        Account_Type GetAccTypeByCode(string _Acc_TypeCode);
        Account_Type GetAccType(long id);
        void CreateAccType(Account_Type _Acc_Type);
        bool IsAccTypeCodeAvailable(string _TypeCode, string _Name);
        bool IsAccTypeExistOnUpdate(long Id, string _TypeCode, string _Name);
        void UpdateAccountType(Account_Type _AccType);
    }
}
