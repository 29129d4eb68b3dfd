/*
 * Contract for creating, updating and querying Trx_RcAmountReal records, listed by an int type or
 * found by a reference number.
 */
using System.Collections.Generic;
using Dalrilin.Valas.DomainModel.InternationalTrans;

namespace Dalrilin.Valas.BLL.Interface.InternationalTrans
{
    public interface ITrx_RcAmountRealService
    {
        void CreateAmountReal(Trx_RcAmountReal data);

        void UpdateAmountReal(Trx_RcAmountReal data);

        List<Trx_RcAmountReal> GetAmountReal(int type);

        Trx_RcAmountReal GetAmountRealByRefOverseas(string RefNo);
    }
}
