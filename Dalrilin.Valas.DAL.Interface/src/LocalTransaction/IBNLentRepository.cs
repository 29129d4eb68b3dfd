/*
 * Extends IRepository<TrxBN_Lent> with a number generator, approval and search lists, and a single
 * lookup by RE_ID.
 */
using Dalrilin.DAL.Interface.Repositories;
using Dalrilin.Valas.DomainModel;
using Dalrilin.Valas.DomainModel.LocalTransaction;
using System;
using System.Collections.Generic;

namespace Dalrilin.Valas.DAL.Interface.LocalTransaction
{
    public interface IBNLentRepository : IRepository<TrxBN_Lent>
    {
        string GetNewReqNumber();
        IList<TrxBN_Lent> GetMyReqBNLoanApproval_List(long userid, long officeid, int lent_type);
        /// <summary>
        /// The transaction status and approval status arrive as plain ints, next to a date span and
        /// a list of office ids.
        /// </summary>
        IList<TrxBN_Lent> GetReqBNLoan_List(DateTime dtfrom, DateTime dtto, long officeId, List<long> daftarOfficeSearch, int trxStatus, int approvalStatus);
        TrxBN_Lent Get_Lents_ByREID(long RE_ID);
    }
}
