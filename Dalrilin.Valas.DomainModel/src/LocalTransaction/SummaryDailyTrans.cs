/*
 * Entity storing one Balance per SummaryDate under a database-generated Id. No unique index is
 * declared, so a date may appear more than once.
 */
using Dalrilin.DomainModel;
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Dalrilin.Valas.DomainModel.LocalTransaction
{
    public class SummaryDailyTrans : BaseEntity
    {
        [DatabaseGenerated(DatabaseGeneratedOption.Identity)]
        public long Id { get; set; }
        public DateTime SummaryDate { get; set; }
        public decimal Balance { get; set; }
    }
}
