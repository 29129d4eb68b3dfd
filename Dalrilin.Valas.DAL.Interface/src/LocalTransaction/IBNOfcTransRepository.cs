/*
 * Extends IRepository<TrxBN_Office> with separate number generators for the sell and buy cases,
 * and with approval and code-list queries.
 */
using Dalrilin.DAL.Interface.Repositories;
using Dalrilin.Valas.DomainModel;
using Dalrilin.Valas.DomainModel.LocalTransaction;
using System;
using System.Collections.Generic;

namespace Dalrilin.Valas.DAL.Interface.LocalTransaction
{
    public interface IBNOfcTransRepository : IRepository<TrxBN_Office>
    {
        string GetNewReqNumber_SellBN();
        string GetNewReqNumber_BuyBN();
        IList<TrxBN_Office> GetMyReqBNOfficeTransApproval_List(long userid, long officeid,int transtype);
        /// <summary>
        /// Returns DailyTransactionMain rows rather than TrxBN_Office, filtered by a date span and
        /// an office code string.
        /// </summary>
        IList<DailyTransactionMain> GetBNOfficeOK(DateTime dtfrom, DateTime dtto, string officeCode);
        IList<TrxBN_Office> GetTrxBNOfficeListByCode(List<string> BN_Code);
    }
}
