/*
 * Entity class storing one currency pair's bank-note and TT buy and sell rates as they stood at
 * one rate update.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Dalrilin.DomainModel;

namespace Dalrilin.Valas.DomainModel.CurrencyRate
{
    /// <summary>
    /// Copy of a CurrRate row kept under one rate-update header.
    /// </summary>
    public class HistCurrRate : BaseEntity
    {
        /// <summary>
        /// Set by the database on insert.
        /// </summary>
        [DatabaseGenerated(DatabaseGeneratedOption.Identity)]
        public long HistCurrRateId { get; set; }

        /// <summary>
        /// Key of the HistCurrRateUpdH header, whose HistCurrRates collection gathers the rows by
        /// this value.
        /// </summary>
        public long HistCurrRateUpdHId { get; set; }

        public DateTime LastUpdDtm { get; set; }

        [StringLength(20)]
        public string CurrCode { get; set; }

        [StringLength(20)]
        public string BaseCurrCode { get; set; }

        public decimal? BankNoteBuy { get; set; }
        public decimal? BankNoteSell { get; set; }
        public decimal? TtBuy { get; set; }
        public decimal? TtSell { get; set; }

        /// <summary>
        /// One-character text flag, unlike the bool IsActive of CurrRateBankNoteCond.
        /// </summary>
        [StringLength(1)]
        public string IsActive { get; set; }
    }
}
