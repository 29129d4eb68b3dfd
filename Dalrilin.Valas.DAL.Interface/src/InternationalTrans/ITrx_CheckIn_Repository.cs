/*
 * Declares data access for Trx_CheckIn records: a new check-in number string, a lookup by that
 * number, and date-range listings, one further filtered by user id and an integer status.
 */
using Dalrilin.Valas.DomainModel.InternationalTrans;
using Dalrilin.DAL.Interface.Repositories;
using System;
using System.Collections.Generic;
using System.Linq.Expressions;

namespace Dalrilin.Valas.DAL.Interface.InternationalTrans
{
    public interface ITrx_CheckIn_Repository : IRepository<Trx_CheckIn>
    {
        string GetNewReqNumber_CheckIn();
        Trx_CheckIn GetCheckIn_ByNumber(string _CheckInNo);
        IList<Trx_CheckIn> GetCheckIn_AllListSearch(DateTime dtfrom, DateTime dtto, Int64 userid, int status);
        IList<Trx_CheckIn> GetCheckIn_AllListSearchByDate(DateTime dtfrom, DateTime dtto);        
    }
}
