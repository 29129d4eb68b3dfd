/*
 * Reads TrxBN_LentStatus by id, and applies an int approval status to a TrxBN_Lent for a user id.
 */
using Dalrilin.Valas.DomainModel.LocalTransaction;

namespace Dalrilin.Valas.BLL.Interface.LocalTransaction
{
    public interface IBNLentStatusService
    {
        TrxBN_LentStatus GetBNSLentStatus(long Id);

        void ApprovalBNLoan(TrxBN_Lent data_bnloan, int approval_status, long _UserId);
    }
}
