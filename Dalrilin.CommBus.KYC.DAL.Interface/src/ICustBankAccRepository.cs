using Dalrilin.CommBus.KYC.DomainModel;
using Dalrilin.DAL.Interface.Repositories;
using System.Collections.Generic;
using System.Linq;

namespace Dalrilin.CommBus.KYC.DAL.Interface
{
    /// <summary>
    /// Bank accounts of customers, by customer and by active flag.
    /// </summary>
    public interface ICustBankAccRepository : IRepository<CustBankAcc>
    {
        IQueryable GetCustBankAccList();
        IList<CustBankAcc> GetCustBankAccAllList();
        IList<CustBankAcc> GetCustBankAccListByCustId(long custId);
        IList<CustBankAcc> GetCustBankAccListByCustIdByStatus(long custId, int isactive);
    }
}
