/*
 * Declares the TrxPettyCash request contract. It has two creation paths, fetch by id or by a PTC
 * input reference id, update, and a list by codes. It also reads the TrxPettyCash_InitBiayaCabang
 * and TrxPettyCash_InitBiayaCabang_Office rows, the office ones also by CIF number.
 */
using System.Collections.Generic;
using Dalrilin.CommBus.ACCMT.DomainModel;
using Dalrilin.Valas.DomainModel.LocalTransaction;

namespace Dalrilin.Valas.BLL.Interface.LocalTransaction
{
    public interface IPettyCashService
    {
        /// <summary>
        /// Both creation members take the Counter_Part_Type separately from the request object.
        /// </summary>
        TrxPettyCash CreateNewRequest(TrxPettyCash datatocreate, Counter_Part_Type cp_type);

        TrxPettyCash CreateNewRequest_ForBiayaCabang(TrxPettyCash datatocreate, Counter_Part_Type cp_type);

        TrxPettyCash GetRequest(long Id);

        TrxPettyCash GetRequestByRefPTCInput(long Id);

        void UpdateRequest(TrxPettyCash newdata);

        IList<TrxPettyCash> getPettyCashListByCode(List<string> PTC_Code);

        TrxPettyCash_InitBiayaCabang_Office GetBiayaCabangOffice_ByCifNumber(string Cif);

        IList<TrxPettyCash_InitBiayaCabang_Office> GetBiayaCabangOfficeList();

        IList<TrxPettyCash_InitBiayaCabang> GetBiayaCabangList();
    }
}
