using Unity;
using Dalrilin.CommBus.KYC.DAL.Interface;
using Dalrilin.CommBus.KYC.DomainModel;
using Dalrilin.DAL;
using Dalrilin.DAL.Repositories;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Dalrilin.CommBus.KYC.DAL
{
    /// <summary>
    /// Repository specific to Customer data.
    /// </summary>
    public class CustRepository : BaseRepository<Cust>, ICustRepository
    {
        KYCContext context;
        #region constructors
        public CustRepository([Dependency("KYCContext")] IDbContext dbContext)
    : base(dbContext)
        {
            this.context = (KYCContext)dbContext;
        }
        #endregion constructors

        /// <summary>
        /// Get Customer List
        /// </summary>
        /// <returns></returns>
        public IQueryable GetCustList()
        {
            // Returns an untyped, unexecuted query over all customers, verified or not; callers
            // run it and must cast its rows.
            var custs = from cust in context.Custs
                        select cust;
            return custs;
        }

        /// <summary>
        /// Get All CustAgent List by pass the keyword search
        /// </summary>
        public IList<CustAgent> GetCustAgentListKeywordSearch(string param)
        {
            var list = new List<CustAgent>();
            // A DbSet property is normally filled in when the context is built, so the empty-list
            // branch only runs if it was left null.
            list = context.CustAgents != null
                      ? context.CustAgents.Where(x => x.IsBlocked == false
                      && (x.CustName.Contains(param)
                      || x.Nickname.Contains(param))
                      
                      ).ToList()
                      : new List<CustAgent>();
            return list;
        }

        /// <summary>
        /// Get All Cust List by pass the keyword search
        /// </summary>
        public IList<Cust> GetCustAllListKeywordSearch(string param)
        {
            var list = new List<Cust>();
            // The param argument is not used; every verified customer is returned.
            list = context.Custs != null
                      ? context.Custs.Where(x => x.IsVerified == true

                      ).ToList()
                      : new List<Cust>();
            return list;
        }

        /// <summary>
        /// Get All Cust List 
        /// Para : - 
        /// </summary>
        public IList<Cust> GetCustAllList()
        {
            var list = new List<Cust>();
            list = context.Custs != null
                      ? context.Custs.Where(x => x.IsVerified==true).ToList()
                      : new List<Cust>();
            return list;
        }

        /// <summary>
        /// Get Cust List with Name Custumer like XXX (Opt)
        /// para : CustumerName
        /// </summary>
        public IList<Cust> GetCustAllListByName(string custname)
        {
            var list = new List<Cust>();
            // An empty custname matches every verified customer, since Contains of an empty string
            // is true.
            list = context.Custs != null
                      ? context.Custs.Where(x => x.IsVerified == true
                                                && x.CustName.Contains(custname)).ToList()
                      : new List<Cust>();
            return list;
        }


        /// <summary>
        /// Get All Cust List with No Block 
        /// Para : - 
        /// </summary>
        public IList<Cust> GetCustAllListNoBlock()
        {
            var list = new List<Cust>();
            list = context.Custs != null
                      ? context.Custs.Where(x => x.IsVerified == true && x.IsBlocked == false).ToList()
                      : new List<Cust>();
            return list;
        }


        /// <summary>
        /// Get Cust List (with IsBlocked Toggle, Name, and Nickname)
        /// Para : CustName, Nickname, and Blocktoggle)
        /// </summary>
        public IList<Cust> GetCustListByNameNNick(string custname, string nickname, bool IsActive)
        {
            var list = new List<Cust>();
            // Blocked rows are returned when IsActive is true, so true here means blocked.
            list = context.Custs != null
                      ? context.Custs.Where(x => x.IsVerified == true 
                                                && x.IsBlocked.Equals(IsActive)
                                                && (x.CustName.Contains(custname)
                                                    || x.Nickname.Contains(nickname))).ToList()
                      : new List<Cust>();
            return list;
        }

        /// <summary>
        /// Get Cust List with Both Custumer Name and Coustumer Nickname (OPT)
        /// para : CustumerName,CoustumerNickname  
        /// </summary>
        public IList<Cust> GetCustAllListByNameNNick(string custname, string nickname)
        {
            var list = new List<Cust>();
            list = context.Custs != null
                      ? context.Custs.Where(x => x.IsVerified == true
                                                && (x.CustName.Contains(custname)
                                                    || x.Nickname.Contains(nickname))).ToList()
                      : new List<Cust>();
            return list;
        }

        /// <summary>
        /// Get Cust List by a list of Customer Ids
        /// para : Customerids
        /// </summary>
        public IList<Cust> GetCustAllListByListCustId(List<long> Customerids)
        {
            var list = new List<Cust>();
            // Customerids becomes an SQL IN list; an empty list returns nothing and a null list
            // throws.
            list = context.Custs != null
                      ? context.Custs.Where(x => x.IsVerified == true
                                                && Customerids.Contains(x.CustId)).ToList()
                      : new List<Cust>();
            return list;
        }
        /// <summary>
        /// Get Unverified for InputPage
        /// </summary>
        /// <returns></returns>
        public IList<Cust> GetUnverifiedCustList()
        {
            // A customer is listed if either verification flag is still false.
            var custs = context.Custs.Where(x => x.IsVerified == false || x.IsVerifiedTrans == false);
            return custs.ToList();
        }

        /// <summary>
        /// Check duplicate customer & is existing or not
        /// </summary>
        /// <param name="IDNO">IDNO</param>
        /// <returns></returns>
        public Cust GetCustByIdNo(string IDNO)
        {
            // Matches the value against both the identity number and the business permit number;
            // with duplicates only the first row found is returned.
            return context.Custs.Where(x => x.IdNo == IDNO || x.NoIjinUsaha == IDNO).FirstOrDefault();
        }

        /// <summary>
        /// Check Customer data for verification
        /// </summary>
        /// <param name="name"></param>
        /// <param name="dob"></param>
        /// <returns></returns>
        public Cust GetCustByNameAndDob(string name, DateTime dob)
        {

            // Name and birth date must match exactly, including the time part of dob.
            return context.Custs.Where(x => x.CustName == name && x.BirthDt == dob).FirstOrDefault();
        }

        /// <summary>
        /// Get Is Not Completed Customer List
        /// </summary>
        /// <returns></returns>
        public IList<Cust> GetIsNotCompletdCustList()
        {
            var list = new List<Cust>();
            list = context.Custs != null
                      ? context.Custs.Where(x => x.IsNotCompleted == true).ToList()
                      : new List<Cust>();
            return list;
        }
    }
}
