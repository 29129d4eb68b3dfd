/*
 * Reads initial office bank note stock records from the ACCMTContext set InitBNStockOffice.
 * Records can be fetched for one office within a date range, by CIFNumber, or as a single record
 * by TransRefCode. The list methods run their query immediately and return an empty list when
 * nothing matches. The single-record lookup returns null in that case.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Dalrilin.CommBus.ACCMT.DAL;
using Dalrilin.CommBus.ACCMT.DAL.Interface.Repositories;
using Dalrilin.CommBus.ACCMT.DomainModel;
using Dalrilin.DAL;
using Dalrilin.DAL.Interface;
using Unity;


namespace Dalrilin.CommBus.ACCMT.DAL.Repositories
{
    public class OfficeBNStockInitRepository : Dalrilin.DAL.Repositories.BaseRepository<OfficeBankNoteStock_Init>, Dalrilin.CommBus.ACCMT.DAL.Interface.Repositories.IOfficeBNStockInitRepository
    {
        private ACCMTContext context;
                
        public OfficeBNStockInitRepository([Dependency("ACCMTContext")]IDbContext dbContext)
            : base(dbContext)
        {
            this.context = (ACCMTContext)dbContext;
        }
        public IList<OfficeBankNoteStock_Init> GetOfficeBankNoteInitSearch_List(DateTime dtdari, DateTime dtsampai, string officecode)
        {
            IList<OfficeBankNoteStock_Init> OfficeActivityBalance_MasterList = null;
            // Moving the end forward one day lets records from any time on the chosen end day
            // match, e.g. an end of day D at 00:00 becomes D+1 at 00:00; because the comparison
            // below is <=, a record stamped exactly at that new bound also matches.
            dtsampai = dtsampai.AddDays(1);
            // Both bounds are inclusive, and only records whose OfficeCode equals officecode are
            // kept.
            var officelist = context.InitBNStockOffice.Where(grossprofit => grossprofit.OfficeCode == officecode && grossprofit.InitDate >= dtdari && grossprofit.InitDate <= dtsampai );
            OfficeActivityBalance_MasterList = officelist.ToList();

            return OfficeActivityBalance_MasterList;
        }

        public IList<OfficeBankNoteStock_Init> GetOfficeBankNoteInitSearch_ListByOffice(string CIF)
        {
            IList<OfficeBankNoteStock_Init> OfficeActivityBalance_MasterList = null;
            // The match is on CIFNumber alone; no office or date filter is applied.
            var officelist = context.InitBNStockOffice.Where(balance=>balance.CIFNumber==CIF);
            OfficeActivityBalance_MasterList = officelist.ToList();

            return OfficeActivityBalance_MasterList;
        }

        public OfficeBankNoteStock_Init GetOfficeBankNoteInitByRefCode(string RefCode)
        {
            OfficeBankNoteStock_Init OfficeActivityBalance = null;
            var officelist = context.InitBNStockOffice.Where(balance => balance.TransRefCode == RefCode);
            // Returns null when no record has this TransRefCode; if several share it, no ordering
            // fixes which one comes back.
            OfficeActivityBalance = officelist.FirstOrDefault();

            return OfficeActivityBalance;
        }

    }
}
