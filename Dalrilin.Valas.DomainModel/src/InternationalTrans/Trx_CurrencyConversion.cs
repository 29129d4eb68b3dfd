/*
 * Standalone Entity Framework row for a conversion between two currency codes for one customer.
 * The quantity, fee, from and to quantities and the rate are kept as separate stored decimals, and
 * nothing in this class computes one from another.
 */
using Dalrilin.DomainModel;
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Dalrilin.Valas.DomainModel.InternationalTrans
{
    public class Trx_CurrencyConversion : BaseEntity
    {
        [DatabaseGenerated(DatabaseGeneratedOption.Identity)]
        public long Id { get; set; }
        /// <summary>
        /// At most 36 characters and unique across all rows.
        /// </summary>
        [StringLength(36)]
        [Index(IsUnique = true)]
        [Required]
        public string TRX_NO { get; set; }
        [StringLength(35)]
        public string TRX_TYPE { get; set; }
        public DateTime? TRX_DATE { get; set; }
        /// <summary>
        /// The customer is referenced only by these two plain values; there is no navigation
        /// property to it.
        /// </summary>
        public int CUST_TYPE { get; set; }
        public long CUST_ID { get; set; }
        [StringLength(20)]
        public string CURR_FROM { get; set; }
        [StringLength(20)]
        public string CURR_TO { get; set; }
        public decimal QTY { get; set; }
        public decimal FEE { get; set; }
        public decimal QTY_FROM { get; set; }
        public decimal QTY_TO { get; set; }
        public decimal RATE { get; set; }
        [StringLength(500)]
        public string NOTES { get; set; }
        public bool IS_VOID { get; set; }
        public bool IS_REQUEST_VOID { get; set; }
        public long VOID_USER_ID { get; set; }
    }
}
