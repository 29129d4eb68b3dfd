/*
 * Declares the repository contract for BK_Journal_BB on top of IRepository<BK_Journal_BB>. It adds
 * two string number generators and lookups that return either BK_Journal_BB or BK_Journal records,
 * by reference transaction number or id, code, office, currency code or date span.
 */
using Dalrilin.DAL.Interface.Repositories;
using Dalrilin.Valas.DomainModel;
using Dalrilin.Valas.DomainModel.LocalTransaction;
using System;
using System.Collections.Generic;

namespace Dalrilin.Valas.DAL.Interface.LocalTransaction
{
    public interface IBKJournalBBRepository : IRepository<BK_Journal_BB>
    {
        string GetNewReqNumber();
        string GetNewReqNumberJournal();
        BK_Journal_BB GetBB_by_RefTrxNo(string trxNo);
        BK_Journal_BB GetBB_by_RefTrxId(long trxId);
        List<BK_Journal_BB> GetBB_by_Code(string Code);
        /// <summary>
        /// The office code defaults to an empty string, so callers may call it with no argument at
        /// all.
        /// </summary>
        List<BK_Journal_BB> GetListBB(string officeCode = "");
        List<BK_Journal> GetJournals_by_RefTrxNo(string trxNo);
        BK_Journal GetJournal_by_id(long id);
        List<BK_Journal> GetListJournalByCurrCode(string currCode);
        List<BK_Journal> GetJournals_by_date(DateTime startDate, DateTime endDate);
    }
}
