/*
 * Reads TrxBNDropStatus by id, and applies an approval to a TrxBNDrop with an int status, a
 * decimal amount and a user id, with a standby-team variant.
 */
using Dalrilin.Valas.DomainModel.LocalTransaction;

namespace Dalrilin.Valas.BLL.Interface.LocalTransaction
{
    public interface IBNDropStatusService
    {
        TrxBNDropStatus GetDropBNStatus(long Id);

        void ApprovalDropBN(TrxBNDrop data_bndrop, int approval_status, decimal approval_amount, long _UserId);

        void ApprovalDropBNForStandbyTeam(TrxBNDrop data_bndrop, int approval_status, decimal approval_amount, long _UserId);
    }
}
