/*
 * A plain data class, not derived from BaseEntity, that carries a transaction's two ids, its
 * number, amount and type code, and its date both as a DateTime and as text.
 */
using System;

namespace Dalrilin.Valas.DomainModel
{
    public class DailyTransactionMain
    {
        public long TrxLocalHId { get; set; }
        public long TrxDetilId { get; set; }
        public string Trx_No { get; set; }
        public decimal Trx_Amount { get; set; }
        public string TrxTypeCode { get; set; }
        public string TglTransFormat { get; set; }
        public DateTime TglTrans { get; set; }
    }
}
