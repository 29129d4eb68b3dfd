/*
 * Declares data access for Trx_StockD records: single and multi lookups by transaction number, a
 * new stock number built from a request date, and a single record by parent id.
 */
using Dalrilin.Valas.DomainModel.InternationalTrans;
using Dalrilin.DAL.Interface.Repositories;
using System;
using System.Collections.Generic;
using System.Linq.Expressions;

namespace Dalrilin.Valas.DAL.Interface.InternationalTrans
{
    public interface ITrx_StockD_Repository : IRepository<Trx_StockD>
    {
        Trx_StockD GetStockByTrxNo(string trxNo);
        IList<Trx_StockD> GetListStockByTrxNo(List<string> trxNo);
        string GetNewReqStockNo(DateTime DtRequest);
        Trx_StockD GetListStockByParentId(Int64 ParentId);
    }
}
