/*
 * Declares OfficeBankNoteStock_Init queries over IRepository<OfficeBankNoteStock_Init>: a date and
 * office search, a list keyed by one string, and one record by reference code.
 */
using Dalrilin.CommBus.ACCMT.DomainModel;
using Dalrilin.DAL.Interface.Repositories;
using System;
using System.Collections.Generic;

namespace Dalrilin.CommBus.ACCMT.DAL.Interface.Repositories
{
    public interface IOfficeBNStockInitRepository : IRepository<OfficeBankNoteStock_Init>
    {
        /// <summary>
        /// Takes two DateTime bounds and an office code.
        /// </summary>
        IList<OfficeBankNoteStock_Init> GetOfficeBankNoteInitSearch_List(DateTime dtdari, DateTime dtsampai, string officecode);
        /// <summary>
        /// The single filter parameter is the string named CIF.
        /// </summary>
        IList<OfficeBankNoteStock_Init> GetOfficeBankNoteInitSearch_ListByOffice(string CIF);
        OfficeBankNoteStock_Init GetOfficeBankNoteInitByRefCode(string RefCode);
    }
}
