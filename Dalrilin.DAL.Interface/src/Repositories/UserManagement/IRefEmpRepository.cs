/*
 * Adds an untyped query, a full list of RefEmp rows, and GetRefEmpIsTicket, a list of RefEmp rows.
 */
using System.Collections.Generic;
using System.Linq;
using Dalrilin.DomainModel.User_Management;

namespace Dalrilin.DAL.Interface.Repositories.UserManagement
{
    public interface IRefEmpRepository : IRepository<RefEmp>
    {
        IQueryable GetRefEmpList();

        IList<RefEmp> GetRefEmpAllList();

        IList<RefEmp> GetRefEmpIsTicket();
    }
}
