/*
 * An entity holding one COGS rate and one COGS total amount for each office, currency and summary
 * date.
 */
using Dalrilin.DomainModel;
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Dalrilin.Valas.DomainModel.LocalTransaction
{
    public class EOD_COGS : BaseEntity
    {
        [DatabaseGenerated(DatabaseGeneratedOption.Identity)]
        public long Id { get; set; }

        [StringLength(10)]
        public string OfficeCode { get; set; }

        public DateTime SummaryDate { get; set; }

        /// <summary>
        /// SummaryDateYYYYMMDD holds the date as eight characters in year, month, day order next to
        /// SummaryDate, and nothing here keeps the two in step.
        /// </summary>
        [StringLength(8)]
        public string SummaryDateYYYYMMDD { get; set; }

        /// <summary>
        /// CURRENCY_CODE has no StringLength, unlike the other text fields.
        /// </summary>
        public string CURRENCY_CODE { get; set; }

        public decimal COGS_RATE { get; set; }

        public decimal COGS_AMOUNT_TOTAL { get; set; }
    }
}
