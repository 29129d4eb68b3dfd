/*
 * Entity class keeping a customer level's buy and sell discounts for one currency pair, stamped
 * with the time the history row was made.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Dalrilin.DomainModel;

namespace Dalrilin.Valas.DomainModel.CurrencyRate
{
    /// <summary>
    /// History row of a customer-level discount.
    /// </summary>
    public class HistCurrRateCustLevel : BaseEntity
    {
        [DatabaseGenerated(DatabaseGeneratedOption.Identity)]
        public long HistCurrRateCustLevelId { get; set; }

        public DateTime HistCreatedDtm { get; set; }

        /// <summary>
        /// The currency pair and level are held as codes, each up to 20 characters, where
        /// CurrRateCustLevel holds reference ids.
        /// </summary>
        [StringLength(20)]
        public string CurrCode { get; set; }

        [StringLength(20)]
        public string BaseCurrCode { get; set; }

        [StringLength(20)]
        public string CustLevelCode { get; set; }

        public decimal? DiscBuy { get; set; }
        public decimal? DiscSell { get; set; }
    }
}
