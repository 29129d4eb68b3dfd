/*
 * Declares data access for Trx_FeeBarter records. It has lookups by transaction number or parent
 * number, a new number built from a request date, and a query returning Trx_CrossTransferBankNote
 * rows for several numbers.
 */
using Dalrilin.Valas.DomainModel.InternationalTrans;
using Dalrilin.DAL.Interface.Repositories;
using System;
using System.Collections.Generic;
using System.Linq.Expressions;

namespace Dalrilin.Valas.DAL.Interface.InternationalTrans
{
    public interface ITrx_FeeBarter_Repository : IRepository<Trx_FeeBarter>
    {
        Trx_FeeBarter GetFeeBarterByTransNo(string TransNo);
        Trx_FeeBarter GetFeeBarterByParentNo(string TransNo);
        string GetNewReqFeeBarterNo(DateTime DtRequest);
        List<Trx_CrossTransferBankNote> GetCrossTransferMultiNo(List<string> TRX_NO);
    }
}
