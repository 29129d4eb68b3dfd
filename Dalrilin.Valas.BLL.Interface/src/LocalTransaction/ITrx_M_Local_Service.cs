/*
 * Logs a request header together with its Trx_MLocal_D child list, checks a request number for
 * duplicates, and later updates a log row by id with an error code, name, message and booking
 * code.
 */
using System.Collections.Generic;
using Dalrilin.Valas.DomainModel.LocalTransaction;

namespace Dalrilin.Valas.BLL.Interface.LocalTransaction
{
    public interface ITrx_M_Local_Service
    {
        void CreateLog_ReqMobile(Trx_MLocal_H data, List<Trx_MLocal_D> childata);

        bool CheckDuplicateRequest(long NoReq);

        void UpdateLog_ReqMobile(long reqlogid, string errcode, string errname, string errormsg, string bookingcode);
    }
}
