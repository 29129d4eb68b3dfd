/*
 * Repository contract for TrxPettyCash that adds number generation from a request time, full
 * lists, and lookups by a code list or a reference id. It also reads the two
 * TrxPettyCash_InitBiayaCabang types.
 */
using Dalrilin.DAL.Interface.Repositories;
using Dalrilin.Valas.DomainModel.LocalTransaction;
using System;
using System.Collections.Generic;

namespace Dalrilin.Valas.DAL.Interface.LocalTransaction
{
    public interface IPettyCashRepository : IRepository<TrxPettyCash>
    {
        string GetNewReqPettyCashNo(DateTime timerequest);
        IList<TrxPettyCash> getPettyCashList();
        IList<TrxPettyCash_InitBiayaCabang> getBiayaCabangList();
        IList<TrxPettyCash_InitBiayaCabang_Office> getBiayaCabangOfficeList();
        /// <summary>
        /// Returns a single office entry matched by its Cif_number string.
        /// </summary>
        TrxPettyCash_InitBiayaCabang_Office getBiayaCabangOffice_ByCifNumber(string Cif_number);
        IList<TrxPettyCash> getPettyCashListByCode(List<string> PTC_Code);
        TrxPettyCash getPettyCashListByRefPTCInput(long RefId);
    }
}
