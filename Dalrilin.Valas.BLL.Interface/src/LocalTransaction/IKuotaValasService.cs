/*
 * Contract for KuotaValas records, found by a reference id, with void entries created apart from
 * regular ones.
 */
using System.Collections.Generic;
using Dalrilin.Valas.DomainModel.LocalTransaction;

namespace Dalrilin.Valas.BLL.Interface.LocalTransaction
{
    public interface IKuotaValasService
    {
        KuotaValas FindByRefId(long RefId);

        void CreateVoidKuotaValas(KuotaValas data);

        /// <summary>
        /// Both TrxLocalH headers are ref, so the implementation may reassign them; the flags,
        /// timestamps and KuotaValas lists are given separately for the buy and sell sides.
        /// </summary>
        void CreateKuotaValas(ref TrxLocalH WeBuy, ref TrxLocalH WeSell, bool HasBuyTrans, bool HasSellTrans, int Shift, string timeStamp_buy, string timeStamp_sell, List<KuotaValas> datakvbuy, List<KuotaValas> datakvsell);
    }
}
