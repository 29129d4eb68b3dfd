/*
 * Records how much of a locking limit has been set and used for one currency pair, office and
 * transaction date. Unlike most entities here, it does not derive from BaseEntity.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Dalrilin.DomainModel;

namespace Dalrilin.Valas.DomainModel.LocalTransaction
{
    public class Locking_Limit_Usage
    {
        [DatabaseGenerated(DatabaseGeneratedOption.Identity)]
        public long Id { get; set; }

        public DateTime Tgl_Transaksi { get; set; }
        public decimal Locking_Limit_Set { get; set; }

        /// <summary>
        /// Set and used are stored separately; no remaining amount is computed in this class.
        /// </summary>
        public decimal Locking_Limit_Used { get; set; }

        public string BaseCurrCode { get; set; }
        public string CurrCode { get; set; }

        public long Office_Id { get; set; }

        public long ref_id { get; set; } // memyimpan Buy Sell transaction id (TrxPaymentReceivedAnonim or TrxPaymentDoneAnonim)

    }//end-Locking_Limit_Usage
}
