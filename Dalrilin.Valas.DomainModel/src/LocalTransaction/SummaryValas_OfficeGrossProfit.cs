/*
 * Entity holding, per office and summary date, stock in IDR and in foreign currency, a Total, a
 * Selisih figure and a BNRateTengah rate, under a database-generated Id. The shown code sets no
 * rule linking these amounts.
 */
using Dalrilin.DomainModel;
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Dalrilin.Valas.DomainModel.LocalTransaction
{
    public class SummaryValas_OfficeGrossProfit : BaseEntity
    {
        [DatabaseGenerated(DatabaseGeneratedOption.Identity)]
        public long Id { get; set; }
        public DateTime SummaryDate { get; set; }
        public decimal StockIDR { get; set; }
        public decimal StockValas { get; set; }
        public decimal Total { get; set; }
        public decimal Selisih { get; set; }
        public string OfficeCode { get; set; }
        public decimal BNRateTengah { get; set; }
    }
}
