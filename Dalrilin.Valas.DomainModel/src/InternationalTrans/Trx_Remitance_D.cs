/*
 * Entity Framework detail line of a remittance, holding one currency amount with its rates, fees,
 * total, and beneficiary account, bank and country. Each line belongs to one Trx_Remitance header
 * through TrxRemitance and owns, through TrxRemitanceExecs, the Trx_Remitance_Execution rows that
 * carry it out.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity.Spatial;
using Dalrilin.DomainModel;

namespace Dalrilin.Valas.DomainModel.InternationalTrans
{
    /// <summary>
    /// TRANSACTION_HDR_ID
    /// </summary>
    public class Trx_Remitance_D : BaseEntity
    {
        [DatabaseGenerated(DatabaseGeneratedOption.Identity)]
        public Int64 Id { get; set; }


        /// <summary>
        /// TRANSACTION_NO : H for Header; D for Detail; Pair on Request and Execution; Different for Execution
        /// </summary>
        [StringLength(36)]
        [Index(IsUnique = true)]
        [Required]
        public string Remitance_Trans_No { get; set; }


        /// <summary>
        /// CURRENCY_CODE
        /// </summary>
        [StringLength(35)]
        public string Currency_Code { get; set; }

        /// <summary>
        /// CURRENCY_CODE
        /// </summary>
        [StringLength(35)]
        public string CrossRateCurr { get; set; }
        /// <summary>
        /// Quantity, rates, fees and TotalAmount are stored side by side and none is derived here.
        /// With QTY 100 and Rates 15,000, the saving code must itself write TotalAmount 1,500,000.
        /// </summary>
        public decimal QTY { get; set; }
        public decimal Rates { get; set; }
        public decimal System_Rate { get; set; }
        public decimal Cross_Rate { get; set; }
        public decimal Remitance_Fee { get; set; }
        public decimal Valas_Fee { get; set; }
        public decimal Trx_Valas_Fee { get; set; }
        public decimal System_Fee { get; set; }

        /// <summary>
        /// QUANTITY * RATES.
        /// </summary>
        public decimal TotalAmount { get; set; }
        /// <summary>
        /// COMMENTS
        /// </summary>
        [StringLength(500)]
        public string Note { get; set; }

        public bool IsChangeRate { get; set; }
        public bool IsChangeFee { get; set; }

        /// <summary>
        /// Back reference to the header; with Trx_Remitance.TrxRemitanceDetails it forms the two
        /// ends of one one-to-many link.
        /// </summary>
        public virtual Trx_Remitance TrxRemitance { get; set; }

        /// <summary>
        /// Execution rows for this line; each Trx_Remitance_Execution points back here through
        /// TrxRemitanceD.
        /// </summary>
        public virtual ICollection<Trx_Remitance_Execution> TrxRemitanceExecs { get; set; }

        /// <summary>
        /// ACCOUNT_NO
        /// </summary>
        [StringLength(50)]
        public string BenfAcc { get; set; }

        /// <summary>
        /// W_1X: NON TAS
        /// </summary>
        [StringLength(50)]
        public string AccName { get; set; }

        public Int64 CountryId { get; set; }

        /// <summary>
        /// These 50-character limits match the same columns on Trx_Remitance_Execution, so a value
        /// copied between the two fits.
        /// </summary>
        [StringLength(50)]
        public string CountryName { get; set; }

        [StringLength(50)]
        public string BankName { get; set; }

        /// <summary>
        /// starlink
        /// </summary>
        public Int64 RefRemitanceExeId { get; set; }
    }
}
