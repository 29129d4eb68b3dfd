/*
 * Data access for CustEmp on top of IRepository<CustEmp>, adding a non-generic IQueryable listing,
 * a full list and the employees of one customer.
 */
using Dalrilin.CommBus.KYC.DomainModel;
using Dalrilin.DAL.Interface.Repositories;
using System.Collections.Generic;
using System.Linq;

namespace Dalrilin.CommBus.KYC.DAL.Interface
{
    /// <summary>
    /// Employees and contact persons of customers.
    /// </summary>
    public interface ICustEmpRepository : IRepository<CustEmp>
    {
        IQueryable GetCustEmpList();
        IList<CustEmp> GetCustEmpAllList();
        /// <summary>
        /// Takes the customer's id and has no activity filter.
        /// </summary>
        IList<CustEmp> GetCustEmpListByCustId(long custid);
    }
}
