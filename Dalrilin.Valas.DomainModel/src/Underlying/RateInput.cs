/*
 * An entity storing one RATE for an office and a TRX_DATE.
 */
using Dalrilin.DomainModel;
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Dalrilin.Valas.DomainModel.Underlying
{
    public class RateInput : BaseEntity
    {
        [DatabaseGenerated(DatabaseGeneratedOption.Identity)]
        public long Id { get; set; }

        [StringLength(10)]
        public string OFFICE { get; set; }

        public decimal RATE { get; set; }

        /// <summary>
        /// TRX_DATE is not nullable, so every row carries a date, but nothing here makes the office
        /// and date pair unique.
        /// </summary>
        public DateTime TRX_DATE { get; set; }
    }
}
