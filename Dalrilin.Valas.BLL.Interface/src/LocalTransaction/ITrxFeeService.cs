/*
 * Declares reads of Trx_Fee rows (all rows, by a list of transaction numbers, by a transaction
 * code or by a parent transaction code), plus create, which returns the row, and update.
 */
using System.Collections.Generic;
using Dalrilin.Valas.DomainModel.LocalTransaction;

namespace Dalrilin.Valas.BLL.Interface.LocalTransaction
{
    public interface ITrxFeeService
    {
        List<Trx_Fee> GetAllFee();

        IList<Trx_Fee> GetAllFeeByTrxNo(List<string> TrxNo);

        Trx_Fee GetAllFeeByTrxCode(string TrxCode);

        Trx_Fee GetFeeByParentTrxCode(string TrxCode);

        Trx_Fee CreateFee(Trx_Fee data);

        void UpdateFee(Trx_Fee data);
    }
}
