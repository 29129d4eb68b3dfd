/*
 * Service contract for customer employees: paged and full listings, per-customer lists with an
 * active-only variant, lookup by id, create, update and delete, and a paged keyword search.
 */
using Dalrilin.BLL;
using Dalrilin.CommBus.KYC.DomainModel;
using System.Collections.Generic;

namespace Dalrilin.CommBus.KYC.BLL.Interface
{
    /// <summary>
    /// Employees and contact persons of customers.
    /// </summary>
    public interface ICustEmpService
    {
        PagerModel GetCustEmpList(PagerDataRequest request);
        IList<CustEmp> GetCustEmpAllList();
        IList<CustEmp> GetCustEmpListByCustId(long custid);
        /// <summary>
        /// The active-only form of GetCustEmpListByCustId; the repository declares only the
        /// unfiltered per-customer list.
        /// </summary>
        IList<CustEmp> GetCustEmpListByCustIdIsActive(long custid);
        CustEmp GetCustEmpById(long id);
        void CreateCustEmp(CustEmp custEmp);
        void UpdateCustEmp(CustEmp custEmp);
        void DeleteCustEmp(CustEmp custEmp);
        /// <summary>
        /// Paged like GetCustEmpList: both take a PagerDataRequest and return a PagerModel.
        /// </summary>
        PagerModel SearchCustEmpByKeyword(PagerDataRequest request);
    }
}
