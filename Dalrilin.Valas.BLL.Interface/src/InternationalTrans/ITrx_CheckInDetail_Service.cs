/*
 * Contract with a single query that returns Trx_CheckIn_D detail rows for the date range dtfrom to
 * dtto.
 */
using System;
using System.Collections.Generic;
using Dalrilin.Valas.DomainModel.InternationalTrans;

namespace Dalrilin.Valas.BLL.Interface.InternationalTrans
{
    public interface ITrx_CheckInDetail_Service
    {
        IList<Trx_CheckIn_D> GetCheckInDetail_AllListSearchByDate(DateTime dtfrom, DateTime dtto);
    }
}
