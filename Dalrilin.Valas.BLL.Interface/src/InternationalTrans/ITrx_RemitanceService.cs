/*
 * Contract for Trx_Remitance records covering create, update, delete and void, lookups by id,
 * number, customer or invoice number, and issuing a new invoice number string.
 */
using System;
using System.Collections.Generic;
using Dalrilin.Valas.DomainModel.InternationalTrans;

namespace Dalrilin.Valas.BLL.Interface.InternationalTrans
{
    public interface ITrx_RemitanceService
    {
        void CreateNewTransRemitance(Trx_Remitance TrxRemitance);

        /// <summary>
        /// Takes the same input as CreateNewTransRemitance but returns a Trx_Remitance instead of
        /// void.
        /// </summary>
        Trx_Remitance CreateNewTransRemitanceWithData(Trx_Remitance TrxRemitance);

        void UpdateRemitance(Trx_Remitance TrxRemitance);

        void DeleteRemitance(long Id);

        Trx_Remitance GetTransRemitance(long Id);

        Trx_Remitance GetTransRemitanceByNo(string Remitance_No);

        IList<Trx_Remitance> GetRemitances_ByCust(long _CustId);

        IList<Trx_Remitance> GetRemitances_ByInvNo(string InvNo);

        /// <summary>
        /// Single-record form of GetRemitances_ByInvNo.
        /// </summary>
        Trx_Remitance GetRemitances_ByInvNoRow(string InvNo);

        IList<Trx_Remitance> GetRemitances_SearchBy_StatusConfirm(DateTime TanggalDari, DateTime TanggalSampai, Boolean isConfirm);

        void VoidRemitanceOrder(long RemitanceId, long UserVoid);

        string GetInvRemitanceNo();
    }
}
