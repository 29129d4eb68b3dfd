/*
 * Contract for Trx_StockD rows, found by transaction number, id, parent id or a batch of numbers,
 * and written through Update or Insert.
 */
using System.Collections.Generic;
using Dalrilin.Valas.DomainModel.InternationalTrans;

namespace Dalrilin.Valas.BLL.Interface.InternationalTrans
{
    public interface ITrx_StockDService
    {
        Trx_StockD GetTrxStockByTrxNo(string trxNo);

        Trx_StockD GetTrxStockById(long Id);

        IList<Trx_StockD> GetListTrxStockByTrxNo(List<string> trxNo);

        void Update(Trx_StockD data);

        void Insert(Trx_StockD data);

        /// <summary>
        /// Differs from Insert only in returning a Trx_StockD.
        /// </summary>
        Trx_StockD InsertWithData(Trx_StockD data);

        Trx_StockD GetTrxStockByParentId(long Id);
    }
}
