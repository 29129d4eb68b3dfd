/*
 * Contract for TrxBN_Adjustment and TrxBN_AdjustmentIsOpen records. Each is created by passing an
 * object in and getting one back, and searched by id, CIF, a list of codes or a date range.
 */
using System.Collections.Generic;
using Dalrilin.Valas.DomainModel.LocalTransaction;

namespace Dalrilin.Valas.BLL.Interface.LocalTransaction
{
    public interface IBNAdjustmentService
    {
        TrxBN_Adjustment CreateNewAdjustment(TrxBN_Adjustment info_adjust);

        TrxBN_AdjustmentIsOpen CreateNewAdjustmentIsOpen(TrxBN_AdjustmentIsOpen info_adjust);

        IList<TrxBN_Adjustment> GetBNAdjustment_List();

        List<TrxBN_AdjustmentIsOpen> GetBNAdjustment_ListByCif(string cif);

        List<TrxBN_AdjustmentIsOpen> GetBNAdjustmentIsOpen_List();

        /// <summary>
        /// Batch form that takes a list of codes.
        /// </summary>
        IList<TrxBN_Adjustment> GetBNAdjustment_List_BY_ADJCODE(List<string> inquiryCode);

        TrxBN_Adjustment GetBNAdjustment(long Id);

        IList<TrxBN_Adjustment> SearchAdjustment_List(System.DateTime tglrequest_from, System.DateTime tglrequest_to, string kodeadjust);

        /// <summary>
        /// Same date range as SearchAdjustment_List, but filtered by CifNumber instead of an
        /// adjustment code.
        /// </summary>
        IList<TrxBN_Adjustment> SearchAdjustment_ListIdr(System.DateTime tglrequest_from, System.DateTime tglrequest_to, string CifNumber);
    }
}
