/*
 * A plain data entity with no behaviour, keyed by a database-generated id and pairing two codes of
 * up to 20 characters with four optional rates.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Dalrilin.DomainModel;

namespace Dalrilin.Valas.DomainModel.CurrencyRate
{
    /// <summary>
    /// Current bank-note and TT rate of one currency against a base currency.
    /// </summary>
    public class CurrRate : BaseEntity
    {
        /// <summary>
        /// The database assigns this key on insert, so a new instance holds 0 until it is saved.
        /// </summary>
        [DatabaseGenerated(DatabaseGeneratedOption.Identity)]
        public long CurrRateId { get; set; }

        public DateTime LastUpdDtm { get; set; }

        [StringLength(20)]
        public string CurrCode { get; set; }

        [StringLength(20)]
        public string BaseCurrCode { get; set; }

        /// <summary>
        /// All four rates are nullable, so a currency may have no bank-note or no TT side; readers
        /// must handle null.
        /// </summary>
        public decimal? BankNoteBuy { get; set; }
        public decimal? BankNoteSell { get; set; }
        public decimal? TtBuy { get; set; }
        public decimal? TtSell { get; set; }

        /// <summary>
        /// "1" when active.
        /// </summary>
        [StringLength(1)]
        public string IsActive { get; set; }
    }
}
