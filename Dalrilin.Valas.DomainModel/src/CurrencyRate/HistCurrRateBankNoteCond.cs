/*
 * Entity class keeping a bank-note condition's buy and sell discounts for one currency pair,
 * stamped with the time the history row was made.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Dalrilin.DomainModel;

namespace Dalrilin.Valas.DomainModel.CurrencyRate
{
    /// <summary>
    /// History row of a bank-note condition discount.
    /// </summary>
    public class HistCurrRateBankNoteCond : BaseEntity
    {
        [DatabaseGenerated(DatabaseGeneratedOption.Identity)]
        public long HistCurrRateBankNoteCondId { get; set; }

        public DateTime HistCreatedDtm { get; set; }

        /// <summary>
        /// The condition is kept only as this description text; the row holds no id of the
        /// condition.
        /// </summary>
        public string Desc { get; set; }

        [StringLength(20)]
        public string CurrCode { get; set; }

        [StringLength(20)]
        public string BaseCurrCode { get; set; }

        /// <summary>
        /// Either discount may be null.
        /// </summary>
        public decimal? DiscBuy { get; set; }
        public decimal? DiscSell { get; set; }
    }
}
