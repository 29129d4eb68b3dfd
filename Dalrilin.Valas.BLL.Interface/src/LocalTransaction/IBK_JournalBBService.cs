/*
 * Contract that pairs BK_Journal_BB records with BK_Journal entries. It issues new code strings,
 * creates and deletes BK_Journal_BB, and reads or updates BK_Journal by id, transaction number,
 * date range or currency code.
 */
using System;
using System.Collections.Generic;
using Dalrilin.Valas.DomainModel.LocalTransaction;

namespace Dalrilin.Valas.BLL.Interface.LocalTransaction
{
    public interface IBK_JournalBBService
    {
        string GetNewCode();

        string GetNewCodeJournal();

        BK_Journal_BB CreateJournalBuyBack(BK_Journal_BB data);

        void DeleteJournalBuyBack(BK_Journal_BB data);

        List<BK_Journal_BB> GetJournalBBs(string office = "");

        List<BK_Journal_BB> GetJournalBBs_bycode(string code);

        List<BK_Journal> GetJournalsByTrxNo(string TrxNo);

        List<BK_Journal> GetJournalsByDate(DateTime startDate, DateTime endDate);

        List<BK_Journal> GetJournalsByCurrCode(string currCode);

        void UpdateJournal(BK_Journal Data);

        BK_Journal GetJournalById(long ID);
    }
}
