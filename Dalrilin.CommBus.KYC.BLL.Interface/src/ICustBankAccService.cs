/*
 * Service contract for customer bank accounts: paged and full listings, the accounts of one
 * customer with or without an activity filter, lookup by id, and create, update and delete.
 */
using Dalrilin.BLL;
using Dalrilin.CommBus.KYC.DomainModel;
using System.Collections.Generic;

namespace Dalrilin.CommBus.KYC.BLL.Interface
{
    /// <summary>
    /// Bank accounts of customers; one account number once per customer and bank.
    /// </summary>
    public interface ICustBankAccService
    {
        PagerModel GetCustBankAccList(PagerDataRequest request);
        IList<CustBankAcc> GetCustBankAccAllList();
        IList<CustBankAcc> GetCustListByCustId(long custId);
        /// <summary>
        /// Matches the repository's GetCustBankAccListByCustIdByStatus, which also takes the
        /// activity flag as an int.
        /// </summary>
        IList<CustBankAcc> GetCustListByCustIdByStatus(long custId, int _isactive);
        CustBankAcc GetCustBankAccById(long id);
        void CreateCustBankAcc(CustBankAcc custBankAcc);
        void UpdateCustBankAcc(CustBankAcc custBankAcc);
        void DeleteCustBankAcc(CustBankAcc custBankAcc);
    }
}
