/*
 * Declares SubAccount_Type lookups over IRepository<SubAccount_Type>: by code, by code within an
 * account, or by account id alone.
 */
using Dalrilin.CommBus.ACCMT.DomainModel;
using Dalrilin.DAL.Interface.Repositories;
using System.Collections.Generic;
using System.Linq;

namespace Dalrilin.CommBus.ACCMT.DAL.Interface
{
    public interface ISubAccountTypeRepository : IRepository<SubAccount_Type>
    {
        IQueryable GetSubAccTypeList();
        IEnumerable<SubAccount_Type> GetSubAccTypeAllList();
        SubAccount_Type GetSubAccTypeByCode(string _SubAcc_TypeCode);
        /// <summary>
        /// Takes only an account id and returns one sub-account type.
        /// </summary>
        SubAccount_Type GetSystemSubAccType(long Acc_Id);

        /// <summary>
        /// Narrows GetSubAccTypeByCode to one account id.
        /// </summary>
        SubAccount_Type GetSubAccTypeByCodeAccount(string _SubAcc_TypeCode, long Acc_Id);
    }
}
