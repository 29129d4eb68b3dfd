/*
 * Contract for TrxBNDropRequestReject records, created and updated with the record returned, and
 * fetched by id, by request code or by BN drop code.
 */
using Dalrilin.Valas.DomainModel.LocalTransaction;

namespace Dalrilin.Valas.BLL.Interface.LocalTransaction
{
    public interface IBNDropRequestRejectService
    {
        TrxBNDropRequestReject CreateNewRequest(TrxBNDropRequestReject trxBNDropRequestReject);

        TrxBNDropRequestReject UpdateRequest(TrxBNDropRequestReject TrxBNDropRequestReject);

        TrxBNDropRequestReject GetDropBNRequest(long Id);

        TrxBNDropRequestReject GetBNDropReqCode(string code);

        TrxBNDropRequestReject GetRejectByBNDropCode(string code);
    }
}
