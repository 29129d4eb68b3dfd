/*
 * Per-office daily summary that keeps a SummaryDate, an OfficeCode, the Balance and a separate
 * Trans_Office_Balance under a database-generated Id. OfficeCode has no length cap and no index
 * here.
 */
using Dalrilin.DomainModel;
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Dalrilin.Valas.DomainModel.LocalTransaction
{
    public class SummaryDailyTransOffice : BaseEntity
    {
        [DatabaseGenerated(DatabaseGeneratedOption.Identity)]
        public long Id { get; set; }
        public DateTime SummaryDate { get; set; }
        public decimal Balance { get; set; }
        public decimal Trans_Office_Balance { get; set; }
        public string OfficeCode { get; set; }
    }
}
