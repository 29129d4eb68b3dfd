/*
 * Contract for the lifecycle of Trx_FeeBarter records, which are found by their own transaction
 * number or by a parent one.
 */
using System.Collections.Generic;
using Dalrilin.Valas.DomainModel.InternationalTrans;

namespace Dalrilin.Valas.BLL.Interface.InternationalTrans
{
    public interface ITrx_FeeBarterService
    {
        string GetTrxCodeFeeBarter();

        void CreateFeeBarter(Trx_FeeBarter data);

        Trx_FeeBarter GetFeeBarterByParentTrxNo(string TrxNo);

        Trx_FeeBarter GetFeeBarterByTrxNo(string TrxNo);

        /// <summary>
        /// Batch lookup for a list of transaction numbers that returns Trx_CrossTransferBankNote
        /// rows, not fee barters.
        /// </summary>
        List<Trx_CrossTransferBankNote> GetListTrxCrossTransferBN(List<string> TrxNo);

        void UpdateFeeBarter(Trx_FeeBarter data);

        void DeleteFeeBarter(Trx_FeeBarter data);
    }
}
