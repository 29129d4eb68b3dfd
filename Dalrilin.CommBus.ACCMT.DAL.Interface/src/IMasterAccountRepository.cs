/*
 * Declares Master_Account lookups over IRepository<Master_Account>: by CIF number, currency and
 * account type code, or by id.
 */
using Dalrilin.CommBus.ACCMT.DomainModel;
using Dalrilin.DAL.Interface.Repositories;
using System.Collections.Generic;
using System.Linq;

namespace Dalrilin.CommBus.ACCMT.DAL.Interface
{
    public interface IMasterAccountRepository : IRepository<Master_Account>
    {
        IQueryable GetAccList();
        IEnumerable<Master_Account> GetAccAllList();
        IList<Master_Account> GetAccListByCIF(string CIFNo);
        /// <summary>
        /// One currency code yields one account; GetAccListByCIFList below takes a list of currency
        /// codes and returns a list.
        /// </summary>
        Master_Account GetAccForAccountType(string CIFNo, string CurrCode, string Acc_Type_Code);
        IList<Master_Account> GetAccListByCIFList(string CIFNo, List<string> CurrCode, string Acc_Type_Code);
        /// <summary>
        /// Keyed by a long id.
        /// </summary>
        Master_Account FindByIdIncludeRelations(long id);

    }
}
