using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Dalrilin.DomainModel;

namespace Dalrilin.Valas.DomainModel.CurrencyRate
{
    /// <summary>
    /// Names, for one summary date, the rate-update header (HistUpd_Id) whose rates value that day.
    /// </summary>
    public class SummaryCurrRate : BaseEntity
    {
        [DatabaseGenerated(DatabaseGeneratedOption.Identity)]
        public long Id { get; set; }

        public DateTime SummaryDate { get; set; }

        /// <summary>
        /// SummaryDate as yyyyMMdd.
        /// </summary>
        [StringLength(8)]
        public string FormatSummaryDate { get; set; }

        /// <summary>
        /// HistCurrRateUpdHId of the header.
        /// </summary>
        public long HistUpd_Id { get; set; }
    }
}
