using System.ComponentModel.DataAnnotations.Schema;
using Dalrilin.DomainModel;

namespace Dalrilin.Valas.DomainModel.CurrencyRate
{
    /// <summary>
    /// Buy and sell discount of one bank-note condition on one currency rate.
    /// </summary>
    public class CurrRateBankNoteCond : BaseEntity
    {
        [DatabaseGenerated(DatabaseGeneratedOption.Identity)]
        public long CurrRateBankNoteCondId { get; set; }

        public long CurrRateId { get; set; }

        public virtual CurrRate CurrRate { get; set; }

        /// <summary>
        /// RefBankNoteCondId of the condition.
        /// </summary>
        public long CondBankNoteId { get; set; }

        public string Desc { get; set; }

        public decimal? DiscBuy { get; set; }
        public decimal? DiscSell { get; set; }

        public bool IsActive { get; set; }

        public int OrderNo { get; set; }
    }
}
