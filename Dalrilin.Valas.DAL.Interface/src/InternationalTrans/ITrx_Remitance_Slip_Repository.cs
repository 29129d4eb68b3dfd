/*
 * Declares data access for Trx_Remitance_Slip records, listing the slips of one remitance by its
 * numeric id or by its remitance number.
 */
using Dalrilin.Valas.DomainModel.InternationalTrans;
using Dalrilin.DAL.Interface.Repositories;
using System;
using System.Collections.Generic;
using System.Linq.Expressions;

namespace Dalrilin.Valas.DAL.Interface.InternationalTrans
{
    public interface ITrx_Remitance_Slip_Repository : IRepository<Trx_Remitance_Slip>
    {
        IList<Trx_Remitance_Slip> GetSlip_ByRemitanceId(Int64 Id);
        List<Trx_Remitance_Slip> GetSlip_ByRemitanceNo(string RemitanceNo);
    }
}
