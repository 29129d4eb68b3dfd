/*
 * Contract for Trx_Remitance_Slip records, listed per remittance number string, fetched or deleted
 * by long id, and created whole.
 */
using System.Collections.Generic;
using Dalrilin.Valas.DomainModel.InternationalTrans;

namespace Dalrilin.Valas.BLL.Interface.InternationalTrans
{
    public interface ITrx_RemitanceSlipService
    {
        void CreateSlip(Trx_Remitance_Slip slip);

        List<Trx_Remitance_Slip> GetRemitanceSlipList(string RemitanceNo);

        Trx_Remitance_Slip GetRemitanceSlipById(long slipId);

        void DeleteSlipById(long Id);
    }
}
