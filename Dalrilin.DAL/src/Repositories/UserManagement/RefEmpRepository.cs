/*
 * Repository for RefEmp rows that adds list queries to the base repository, reading through the
 * AMContext passed to the base. One query projects each employee with its job title name, and the
 * others load all employees or only ticket-flagged ones.
 */
using Unity;
using Dalrilin.DAL.DBContext;
using Dalrilin.DAL.Interface.Repositories.UserManagement;
using Dalrilin.DomainModel.Organization;
using Dalrilin.DomainModel.User_Management;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;

namespace Dalrilin.DAL.Repositories.UserManagement
{
    public class RefEmpRepository : BaseRepository<RefEmp>, IRefEmpRepository
    {
        #region --> Private Fields <--
        /// <summary>
        /// This is a separate field from the base class's private context; both refer to the same
        /// injected instance.
        /// </summary>
        private AMContext context;
        #endregion

        #region --> Constructor <--

        // constructor
        public RefEmpRepository([Dependency("AMContext")] IDbContext dbContext) :
            base(dbContext)
        {
            // The cast throws InvalidCastException if the injected context is not an AMContext.
            this.context = (AMContext)dbContext;
        }
        #endregion

        #region --> Implement interface methods <--

        public IQueryable GetRefEmpList()
        {
            // The anonymous projection makes the result an untyped IQueryable. Reading
            // RefJobTitle.JobTitleName becomes a join in SQL, and the query runs only when
            // enumerated.
            var eList = context.RefEmps.Select(refEmp => new
            {
                refEmp.RefEmpId,
                refEmp.EmpNo,
                refEmp.EmpName,
                refEmp.JoinDt,
                refEmp.Addr,
                refEmp.PhnArea1,
                refEmp.Phn1,
                refEmp.PhnArea2,
                refEmp.Phn2,
                refEmp.PhnArea3,
                refEmp.Phn3,
                refEmp.FaxArea,
                refEmp.Fax,
                refEmp.MobilePhn1,
                refEmp.MobilePhn2,
                refEmp.Email1,
                refEmp.Email2,
                refEmp.IsActive,
                refEmp.RefJobTitleId,
                refEmp.RefJobTitle.JobTitleName
            });

            return eList;
        }
        public IList<RefEmp> GetRefEmpAllList()
        {
            // ToList runs the query immediately and loads every employee row into memory.
            var aList = context.RefEmps.ToList();
            return aList;
        }

        public IList<RefEmp> GetRefEmpIsTicket()
        {
            // Only rows whose IsTicket is true are returned, already materialized.
            return context.RefEmps.Where(x => x.IsTicket == true).ToList();
        }

        
        #endregion
    }
}
