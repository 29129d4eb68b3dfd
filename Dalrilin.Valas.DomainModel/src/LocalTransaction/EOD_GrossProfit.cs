/*
 * An entity that summarises, for each office and summary date, a StockIDR amount and a StockValas
 * amount together with a Total, a Selisih figure and a company name.
 */
using Dalrilin.DomainModel;
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Dalrilin.Valas.DomainModel.LocalTransaction
{
    public class EOD_GrossProfit : BaseEntity
    {
        [DatabaseGenerated(DatabaseGeneratedOption.Identity)]
        public long Id { get; set; }

        /// <summary>
        /// OfficeCode has no length limit here, while CompanyName is capped at 10 characters.
        /// </summary>
        public string OfficeCode { get; set; }

        public DateTime SummaryDate { get; set; }

        /// <summary>
        /// The Column attribute forces a varchar type for the eight-character date text, which the
        /// same field in EOD_COGS and EOD_HPSimulasi does not.
        /// </summary>
        [StringLength(8)]
        [Column(TypeName = "varchar")]
        public string SummaryDateYYYYMMDD { get; set; }

        public decimal StockIDR { get; set; }

        public decimal StockValas { get; set; }

        public decimal Total { get; set; }

        public decimal Selisih { get; set; }

        [StringLength(10)]
        public string CompanyName { get; set; }
    }
}
