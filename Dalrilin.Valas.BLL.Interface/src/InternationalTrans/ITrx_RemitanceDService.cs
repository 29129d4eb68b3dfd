/*
 * Contract for reading Trx_Remitance_D rows by id, by a reference id, or by customer list, date
 * range and confirm flag.
 */
using System;
using System.Collections.Generic;
using Dalrilin.Valas.DomainModel.InternationalTrans;

namespace Dalrilin.Valas.BLL.Interface.InternationalTrans
{
    public interface ITrx_RemitanceDService
    {
        Trx_Remitance_D GetTransRemitanceDetail(long Id);

        Trx_Remitance_D GetTransRemitanceDetailByRefExe(long Id);

        IList<Trx_Remitance_D> GetRemitanceDetailsSearchBy_StatusConfirm(List<long> ListCustId, DateTime TanggalDari, DateTime TanggalSampai, bool isConfirm);
    }
}
