/*
 * Extends IRepository<TrxBN_Adjustment> with a string number generator and list queries that are
 * unfiltered, keyed by a list of codes, or keyed by a date span.
 */
using Dalrilin.DAL.Interface.Repositories;
using Dalrilin.Valas.DomainModel;
using Dalrilin.Valas.DomainModel.LocalTransaction;
using System;
using System.Collections.Generic;

namespace Dalrilin.Valas.DAL.Interface.LocalTransaction
{
    public interface IBNAdjustmentRepository : IRepository<TrxBN_Adjustment>
    {
        string GetNewReqNumber();
        IList<TrxBN_Adjustment> GetBNAdjustment_List();
        IList<TrxBN_Adjustment> GetBNAdjustment_List_BY_AdjCode(List<string> inquiryCode);
        IList<TrxBN_Adjustment> GetAdjustmentSearch_List(DateTime dtdari, DateTime dtsampai, string code_adjustment);
        /// <summary>
        /// Takes the same date span as GetAdjustmentSearch_List, but its third filter is a
        /// CifNumber rather than an adjustment code.
        /// </summary>
        IList<TrxBN_Adjustment> GetAdjustmentSearch_ListIdr(DateTime dtdari, DateTime dtsampai, string CifNumber);
    }
}
