/*
 * Reads customer employee rows through the injected KYCContext. It returns a deferred projection
 * of id, name and customer id, a full load, or a list for one customer id.
 */
using Dalrilin.CommBus.KYC.DAL.Interface;
using Dalrilin.CommBus.KYC.DomainModel;
using Dalrilin.DAL;
using Dalrilin.DAL.Repositories;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;

namespace Dalrilin.CommBus.KYC.DAL
{
    public class CustEmpRepository :  BaseRepository<CustEmp>, ICustEmpRepository
    {
        private KYCContext context;

        public CustEmpRepository([Unity.Dependency("KYCContext")] IDbContext dbContext)
            : base(dbContext)
        {
            // Construction throws InvalidCastException if the named registration resolves to
            // anything other than a KYCContext.
            this.context = (KYCContext)dbContext;
        }

        public IQueryable GetCustEmpList()
        {
            DbSet<CustEmp> listCustEmp = context.CustEmps;

            var listCustEmpsQuery = from custEmp in listCustEmp
                                        select new

                                        {
                                            custEmp.CustEmpId,
                                            custEmp.Name,
                                            custEmp.CustId
                                        };

            // Deferred: the three columns are fetched only when the caller enumerates the returned
            // query.
            return listCustEmpsQuery;
        }

        public IList<CustEmp> GetCustEmpAllList()
        {
            List<CustEmp> listCustEmp = context.CustEmps.ToList();
            return listCustEmp;
        }

        public IList<CustEmp> GetCustEmpListByCustId(long custid)
        {
            var customer = from ListCustEmps in context.CustEmps
                           where ListCustEmps.CustId.Equals(custid)
                           select ListCustEmps;

            // Runs the filtered query; a customer with no employees gives an empty list.
            return customer.ToList();
        }
    }
}
