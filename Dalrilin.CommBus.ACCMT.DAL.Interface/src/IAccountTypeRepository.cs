/*
 * Declares Account_Type lookups on top of IRepository<Account_Type>: an untyped query, the full
 * list, and one type by code.
 */
using Dalrilin.CommBus.ACCMT.DomainModel;
using Dalrilin.DAL.Interface.Repositories;
using System.Collections.Generic;
using System.Linq;

namespace Dalrilin.CommBus.ACCMT.DAL.Interface
{
    public interface IAccountTypeRepository : IRepository<Account_Type>
    {
        /// <summary>
        /// A non-generic IQueryable has object elements, so callers need Cast or OfType before
        /// using typed LINQ operators.
        /// </summary>
        IQueryable GetAccTypeList();
        IEnumerable<Account_Type> GetAccTypeAllList();
        Account_Type GetAccTypeByCode(string _Acc_TypeCode);
    }
}
