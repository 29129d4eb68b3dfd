/*
 * Contract that creates and updates TrxBNDropReceiveHistory records, returning the record each
 * time, and finds one by a BN code string.
 */
using Dalrilin.Valas.DomainModel.LocalTransaction;

namespace Dalrilin.Valas.BLL.Interface.LocalTransaction
{
    public interface IBNDropReceiveHistoryService
    {
        TrxBNDropReceiveHistory CreateNewRequest(TrxBNDropReceiveHistory TrxBNDropReceiveHistory);

        TrxBNDropReceiveHistory UpdateRequest(TrxBNDropReceiveHistory TrxBNDropReceiveHistory);

        TrxBNDropReceiveHistory GetHistoryByBnCode(string code);
    }
}
