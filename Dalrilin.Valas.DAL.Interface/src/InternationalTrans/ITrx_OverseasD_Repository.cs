/*
 * Declares data access for Trx_Overseas_D detail records: single lookups by detail number, by
 * overseas number and by trans code number, and a list lookup for several codes at once.
 */
using Dalrilin.Valas.DomainModel.InternationalTrans;
using Dalrilin.DAL.Interface.Repositories;
using System.Collections.Generic;
using System.Linq.Expressions;

namespace Dalrilin.Valas.DAL.Interface.InternationalTrans
{
    public interface ITrx_OverseasD_Repository : IRepository<Trx_Overseas_D>
    {
        Trx_Overseas_D GetOverseasD_ByNumber(string _OverseasDetail_No);
        Trx_Overseas_D GetOverseasD_ByTrxNo(string OverseasNo);
        Trx_Overseas_D GetOverseasD_ByTransCodeNo(string OverseasNo);
        IList<Trx_Overseas_D> GetOverseasD_ListByCode(List<string> Code);
        
    }
}
