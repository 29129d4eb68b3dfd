/*
 * Entity Framework entity for the CURR_RATE_STATIC table; each row holds bank-note and TT buy and
 * sell rates for one currency against a base currency, with an office code, an active flag and a
 * display order.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Dalrilin.Valas.DomainModel.CurrencyRate
{
    [Table("CURR_RATE_STATIC")]
    public class CurrRateStatic : Dalrilin.DomainModel.BaseEntity
    {
        /// <summary>
        /// The database generates this key on insert, so a value set in code before saving is not
        /// used.
        /// </summary>
        [Column("CURR_RATE_STATIC_ID")]
        [DatabaseGenerated(DatabaseGeneratedOption.Identity)]
        public System.Int64 CurrRateStaticId { get; set; }

        [Column("DISP_SEQ_NO")]
        public System.Int64? DispSeqNo { get; set; }

        [Column("LAST_UPD_DTM")]
        public System.DateTime LastUpdDtm { get; set; }

        [StringLength(20)]
        [Column("CURR_CODE")]
        public string CurrCode { get; set; }

        [StringLength(20)]
        [Column("BASE_CURR_CODE")]
        public string BaseCurrCode { get; set; }

        /// <summary>
        /// All four rates and DispSeqNo are nullable, so readers must allow for a row with any of
        /// them unset.
        /// </summary>
        [Column("BANK_NOTE_BUY")]
        public System.Decimal? BankNoteBuy { get; set; }

        [Column("BANK_NOTE_SELL")]
        public System.Decimal? BankNoteSell { get; set; }

        [Column("TT_BUY")]
        public System.Decimal? TtBuy { get; set; }

        [Column("TT_SELL")]
        public System.Decimal? TtSell { get; set; }

        /// <summary>
        /// A one-character string rather than a boolean; StringLength(1) rejects anything longer
        /// during validation.
        /// </summary>
        [StringLength(1)]
        [Column("IS_ACTIVE")]
        public string IsActive { get; set; }

        [StringLength(20)]
        [Column("OFFICE_CODE")]
        public string OfficeCode { get; set; }
    }
}
