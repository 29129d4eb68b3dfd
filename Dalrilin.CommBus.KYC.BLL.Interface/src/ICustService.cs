/*
 * Service contract for customers: paged and full listings, lookups by id, by identity number or by
 * name with birth date, several search variants, and create, update and delete. A separate change
 * log is written through CreateCustLog and UpdateCustLog.
 */
using Dalrilin.BLL;
using Dalrilin.CommBus.KYC.DomainModel;
using System;
using System.Collections.Generic;

namespace Dalrilin.CommBus.KYC.BLL.Interface
{
    /// <summary>
    /// Customers: register with a duplicate identity check, maintain, search, and their change log.
    /// </summary>
    public interface ICustService
    {
        PagerModel GetCustList(PagerDataRequest request);
        IList<Cust> GetCustAllList();
        IList<Cust> GetCustAllListByName(string cust_name);
        Cust GetCustById(long id);
        void CreateCust(Cust cust);
        /// <summary>
        /// Takes a CustLog, an entity separate from Cust, so saving a customer and writing its log
        /// entry are separate calls on this interface.
        /// </summary>
        void CreateCustLog(CustLog cust);
        void UpdateCust(Cust cust);
        void UpdateCustLog(CustLog cust);
        void DeleteCust(Cust cust);
        PagerModel SearchCustByKeyword(PagerDataRequest request);
        /// <summary>
        /// Returns agents, not customers, for a search string.
        /// </summary>
        IList<CustAgent> SearchCustAgentByKeywordSearch(string param);
        IList<Cust> SearchCustByKeywordSearch(string param);
        IList<Cust> GetCustAllListNoBlock();
        IList<Cust> GetAllListNotCompleted();
        /// <summary>
        /// Filters by name and alias with an isActive flag; GetAllCustListByNameNNick takes the
        /// same two strings without the flag.
        /// </summary>
        IList<Cust> GetCustListByNameNNick(String cname, String alias, bool isActive);
        IList<Cust> GetAllCustListByNameNNick(String cname, String alias);
        IList<Cust> GetAllCustListByCustID(List<long> CustList);
        IList<Cust> SearchCustByName(string name);
        IList<Cust> SearchCustByNumber(string name);
        /// <summary>
        /// take defaults to 1000 when the caller omits it; SearchCustByNumber is the form without
        /// it.
        /// </summary>
        IList<Cust> SearchCustByNumberAndTake(string name, int take = 1000);
        IList<Cust> SearchCustByString(string name);
        /// <summary>
        /// take defaults to 1000 when the caller omits it; SearchCustByString is the form without
        /// it.
        /// </summary>
        IList<Cust> SearchCustByStringAndTake(string name, int take = 1000);
        IList<Cust> SearchCustByQuery(string name);
        IList<Cust> GetUnverifiedCustList();
        Cust GetCustByIDNO(string IDNO);
        /// <summary>
        /// Looks a customer up by name and date of birth together and returns a single Cust.
        /// </summary>
        Cust GetCustByNameAndDob(string Name, DateTime Dob);
        /// <summary>
        /// Returns CustNCIF_Model rows, a type different from Cust.
        /// </summary>
        IList<CustNCIF_Model> GetAllCustNCIF();
    }
}
