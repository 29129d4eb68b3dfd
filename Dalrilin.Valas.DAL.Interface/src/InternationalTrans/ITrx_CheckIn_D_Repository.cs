/*
 * Declares data access for Trx_CheckIn_D detail records, adding one query that lists them between
 * a from date and a to date.
 */
using Dalrilin.Valas.DomainModel.InternationalTrans;
using Dalrilin.DAL.Interface.Repositories;
using System;
using System.Collections.Generic;
using System.Linq.Expressions;

namespace Dalrilin.Valas.DAL.Interface.InternationalTrans
{
    public interface ITrx_CheckIn_D_Repository : IRepository<Trx_CheckIn_D>
    {
        IList<Trx_CheckIn_D> GetCheckIn_D_AllListSearchByDate(DateTime dtfrom, DateTime dtto);
    }
}
