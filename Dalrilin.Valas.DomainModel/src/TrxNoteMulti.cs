/*
 * An entity mapped to TRX_MULTI_NOTES holding one line for each customer name and date, with a bs
 * code, a currency code, an amount, a rate, a total and notes.
 */
using Dalrilin.DomainModel;
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Dalrilin.Valas.DomainModel
{
    [Table("TRX_MULTI_NOTES")]
    public class TrxNoteMulti : BaseEntity
    {
        [Column("Id")]
        [DatabaseGenerated(DatabaseGeneratedOption.Identity)]
        public long Id { get; set; }
        
        [Column("TRX_DATE")]
        public DateTime TrxDate { get; set; }

        [StringLength(150)]
        [Column("CUST_NAME")]
        public string CustName { get; set; }

        /// <summary>
        /// bs is capped at two characters.
        /// </summary>
        [StringLength(2)]
        [Column("BS")]
        public string bs { get; set; }

        /// <summary>
        /// CurrCode maps to the VALAS column, so the property name and the column name differ.
        /// </summary>
        [StringLength(150)]
        [Column("VALAS")]
        public string CurrCode { get; set; }

        [Column("AMOUNT")]
        public Decimal Amount { get; set; }

        [Column("RATE")]
        public Decimal Rate { get; set; }

        /// <summary>
        /// Total is stored on its own, and nothing here derives it from Amount and Rate.
        /// </summary>
        [Column("TOTAL")]
        public Decimal Total { get; set; }

        [StringLength(150)]
        [Column("NOTES")]
        public string Notes { get; set; }

    }
}
