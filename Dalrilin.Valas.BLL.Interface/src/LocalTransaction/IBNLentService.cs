/*
 * Contract for TrxBN_Lent requests: creation with two int selectors, update, delete, and lookups
 * by id, requester, approval queue or search filters.
 */
using System;
using System.Collections.Generic;
using Dalrilin.Valas.DomainModel.LocalTransaction;

namespace Dalrilin.Valas.BLL.Interface.LocalTransaction
{
    public interface IBNLentService
    {
        TrxBN_Lent GetBNSLent(long Id);

        TrxBN_Lent GetBNSLentBYRE(long Id);

        TrxBN_Lent CreateNewRequest(TrxBN_Lent trxBNLent, int SentRecvSelected, int is_HOloan);

        void DeleteRequest(TrxBN_Lent trxBNLent);

        void UpdateRequest(TrxBN_Lent trxBNLent);

        /// <summary>
        /// Adds an isCustomer flag to the user and office ids.
        /// </summary>
        TrxBN_Lent GetMyLentBNRequest(long Id, long userid, long officeid, bool isCustomer);

        IList<TrxBN_Lent> GetMyReqBNLoanApproval_List(long userid, long officeid, int loan_type);

        IList<TrxBN_Lent> GetReqBNLoan_List(DateTime dtfrom, DateTime dtto, long officeId, List<long> ListOffice, int trxStatus, int approvalStatus);
    }
}
