/*
 * Reads TrxBN_OfficeStatus by id, and applies an int approval status to a TrxBN_Office.
 * ApprovalBNOFCTrans_withoutValidation shares that signature.
 */
using Dalrilin.Valas.DomainModel.LocalTransaction;

namespace Dalrilin.Valas.BLL.Interface.LocalTransaction
{
    public interface IBNOfcTransStatusService
    {
        TrxBN_OfficeStatus GetBNOfcTransStatus(long Id);

        void ApprovalBNOFCTrans(TrxBN_Office data_bnofctrans, int approval_status, long _UserId);

        void ApprovalBNOFCTrans_withoutValidation(TrxBN_Office data_bnofctrans, int approval_status, long _UserId);
    }
}
