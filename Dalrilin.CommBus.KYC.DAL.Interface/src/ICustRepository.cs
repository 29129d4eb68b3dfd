/*
 * Declares customer queries on top of the generic IRepository<Cust> operations. It covers keyword
 * searches over customers and customer agents, and lookups by name, nickname, id list, ID number,
 * or name with birth date. It also lists unverified customers and GetIsNotCompletdCustList rows.
 */
using Dalrilin.CommBus.KYC.DomainModel;
using Dalrilin.DAL.Interface.Repositories;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Dalrilin.CommBus.KYC.DAL.Interface
{
    /// <summary>
    /// Customers: keyword, name and id lookups; most lists hold verified customers only.
    /// </summary>
    public interface ICustRepository : IRepository<Cust>
    {
        /// <summary>
        /// The result is a non-generic IQueryable, so its elements are typed object and callers
        /// must cast them before use.
        /// </summary>
        IQueryable GetCustList();
        IList<CustAgent> GetCustAgentListKeywordSearch(string param);
        IList<Cust> GetCustAllListKeywordSearch(string param);
        IList<Cust> GetCustAllList();
        IList<Cust> GetCustAllListByName(string custname);
        IList<Cust> GetCustAllListNoBlock();
        IList<Cust> GetCustListByNameNNick(string custname, string nickname, bool IsActive);
        IList<Cust> GetCustAllListByNameNNick(string custname, string nickname);
        IList<Cust> GetCustAllListByListCustId(List<long> Customerids);
        IList<Cust> GetUnverifiedCustList();
        Cust GetCustByIdNo(string IDNO);
        Cust GetCustByNameAndDob(string name, DateTime dob);
        IList<Cust> GetIsNotCompletdCustList();
    }
}
