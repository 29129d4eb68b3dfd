/*
 * Service contract for watch-list entries: lookup by numeric key or by identity number string, and
 * create, update and delete.
 */
using Dalrilin.BLL;
using Dalrilin.CommBus.KYC.DomainModel;

namespace Dalrilin.CommBus.KYC.BLL.Interface
{
    /// <summary>
    /// Watch-list (DTTOT) entries.
    /// </summary>
    public interface ICustDTTOTService
    {
        CustDTTOT GetCustById(long id);
        /// <summary>
        /// The string is an identity number, the same lookup the repository declares as
        /// GetCustDttotByIDNo.
        /// </summary>
        CustDTTOT GetCustByIDNo(string id);
        void CreateCust(CustDTTOT cust);
        void UpdateCust(CustDTTOT cust);
        void DeleteCust(CustDTTOT cust);
    }
}
