/*
 * Contract for TrxBN_Office requests, which come in buy and sell forms. They can be created
 * together or separately, then updated, deleted and listed per requesting user and office.
 */
using System.Collections.Generic;
using Dalrilin.Valas.DomainModel.LocalTransaction;

namespace Dalrilin.Valas.BLL.Interface.LocalTransaction
{
    public interface IBNOfcTransService
    {
        TrxBN_Office GetBNOfcTrans(long Id);

        /// <summary>
        /// Both requests are ref, so the implementation may reassign either caller variable;
        /// CreateNewRequestAndClose has the same signature.
        /// </summary>
        void CreateNewRequest(ref TrxBN_Office requestBuy, ref TrxBN_Office requestSell);

        void CreateNewRequestAndClose(ref TrxBN_Office requestBuy, ref TrxBN_Office requestSell);

        TrxBN_Office CreateNewRequestSell(TrxBN_Office trxBnOffice_Trans);

        TrxBN_Office CreateNewRequestBuy(TrxBN_Office trxBnOffice_Trans);

        void DeleteRequest(TrxBN_Office trxBnOffice_Trans);

        void UpdateRequest(TrxBN_Office trxBnOffice_Trans);

        TrxBN_Office GetMyOFCTransBNRequest(long Id, long userid, long officeid);

        IList<TrxBN_Office> GetMyReqBNSellApproval_List(long userid, long officeid);

        IList<TrxBN_Office> GetMyReqBNBuyApproval_List(long userid, long officeid);

        IList<TrxBN_Office> GetTrxBNOfficeListByCode(List<string> BN_Code);
    }
}
