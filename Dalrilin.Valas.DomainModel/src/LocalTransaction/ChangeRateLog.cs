/*
 * An entity that logs a change to a referenced transaction, keeping the previous and current rate
 * and the previous and current quantity side by side.
 */
using Dalrilin.DomainModel;
using System.ComponentModel.DataAnnotations.Schema;

namespace Dalrilin.Valas.DomainModel.LocalTransaction
{
    public class ChangeRateLog : BaseEntity
    {
        [DatabaseGenerated(DatabaseGeneratedOption.Identity)]
        public long Id { get; set; }
        public string RefTransCode { get; set; }
        public long RefTransId { get; set; }
        public decimal LastRate { get; set; }
        public decimal CurrentRate { get; set; }
        public decimal LastQty { get; set; }
        public decimal CurrentQty { get; set; }
    }
}
