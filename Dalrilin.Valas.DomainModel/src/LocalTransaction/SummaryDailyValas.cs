/*
 * Entity storing, per summary date, office and currency, a quantity, an average rate and an amount
 * in JumlahIDR, under a database-generated Id.
 */
using Dalrilin.DomainModel;
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Dalrilin.Valas.DomainModel.LocalTransaction
{
    public class SummaryDailyValas: BaseEntity
    {
        /// <summary>
        /// The blank line does not detach this attribute; it still applies to Id.
        /// </summary>
        [DatabaseGenerated(DatabaseGeneratedOption.Identity)]

        public long Id { get; set; }
        public DateTime SummaryDate { get; set; }

        /// <summary>
        /// Capped at 20 characters, the same width as the currency-code fields in the transaction
        /// entities.
        /// </summary>
        [StringLength(20)]
        public string Currency_Code { get; set; }
        public decimal QTY { get; set; }
        public decimal Rate_Average { get; set; }
        public decimal JumlahIDR { get; set; }
        public string OfficeCode { get; set; }
    }
}
