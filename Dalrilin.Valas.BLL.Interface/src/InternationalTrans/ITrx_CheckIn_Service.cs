/*
 * Contract for Trx_CheckIn records, each created together with a Trx_International_TaskAssignment
 * and read back by id or by date range.
 */
using System;
using System.Collections.Generic;
using Dalrilin.Valas.DomainModel.InternationalTrans;

namespace Dalrilin.Valas.BLL.Interface.InternationalTrans
{
    public interface ITrx_CheckIn_Service
    {
        void CreateNewCheckIn(Trx_CheckIn CheckIn, Trx_International_TaskAssignment CheckOut);

        Trx_CheckIn GetCheckIn(long Id);

        /// <summary>
        /// Narrows the date-range search further by user id and an int status.
        /// </summary>
        IList<Trx_CheckIn> GetCheckIn_AllListSearch(DateTime dtfrom, DateTime dtto, long userid, int status);

        IList<Trx_CheckIn> GetCheckIn_AllListSearchByDate(DateTime dtfrom, DateTime dtto);
    }
}
