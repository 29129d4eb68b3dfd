/*
 * Maps one detail line of a TrxLocalHRefTrans header to TRX_LOCAL_D_REFTRANS. A line holds a
 * currency and a base currency, a note condition with its id and rate, a quantity, nullable rate
 * and amount figures, a note and ten account reference ids. Many lines hang off one header through
 * TrxLocalHId, and the header reaches them through its TrxLocalDs collection.
 */
using Dalrilin.DomainModel;
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity;
using System.Data.Entity.Infrastructure;

namespace Dalrilin.Valas.DomainModel.LocalTransaction
{
    [Table("TRX_LOCAL_D_REFTRANS")]
    public class TrxLocalDRefTrans : BaseEntity
    {
        [Column("TRX_LOCAL_D_ID")]
        [Key]
        [DatabaseGenerated(DatabaseGeneratedOption.Identity)]
        public long TrxLocalDId { get; set; }

        /// <summary>
        /// Same name as the header's key property, so by Entity Framework convention it is the
        /// foreign key behind the TrxLocalH navigation below.
        /// </summary>
        [Column("TRX_LOCAL_H_ID")]
        public long TrxLocalHId { get; set; }

        [Column("CURR_CODE"), StringLength(20)]
        public string CurrCode { get; set; }

        [Column("BASE_CURR_CODE"), StringLength(20)]
        public string BaseCurrCode { get; set; }

        [Column("BANK_NOTE_COND"), StringLength(100)]
        public string BankNoteCond { get; set; }

        /// <summary>
        /// The condition is kept both as text in BANK_NOTE_COND and as this id, next to the rate
        /// tied to that condition.
        /// </summary>
        public long BankNoteCondId { get; set; }

        public decimal BNCondRate { get; set; }

        public decimal QTY { get; set; }

        /// <summary>
        /// These four are nullable, so NULL can mark a figure that was never filled, unlike QTY,
        /// which always stores a value.
        /// </summary>
        [Column("BUY_SELL_AMOUNT")]
        public Decimal? BuySellAmount { get; set; }

        [Column("RATE")]
        public decimal? Rate { get; set; }

        [Column("TRX_RATE")]
        public decimal? TrxRate { get; set; }

        /// <summary>
        /// Holds one character; any longer flag fails length validation on save.
        /// </summary>
        [Column("IS_RATE_EDITED"), StringLength(1)]
        public string IsRateEdited { get; set; }

        [Column("SUB_AMOUNT")]
        public decimal? SubAmount { get; set; }

        [Column("NOTE"), StringLength(4000)]
        public string Note { get; set; }

        /// <summary>
        /// Ten non-nullable office and customer account ids, so a reference that does not apply
        /// saves as 0 rather than NULL.
        /// </summary>
        public long Ref_Office_AccBN_Id { get; set; }
        public long Ref_Office_AccBNIDR_Id { get; set; }
        public long Ref_Office_AccHPValas_Id { get; set; }
        public long Ref_Office_AccHPIDR_Id { get; set; }
        public long Ref_Office_AccBA_Id { get; set; }
        public long Ref_Cust_AccBN_Id { get; set; }
        public long Ref_Cust_AccBNIDR_Id { get; set; }
        public long Ref_Cust_AccHPValas_Id { get; set; }
        public long Ref_Cust_AccHPIDR_Id { get; set; }
        public long Ref_Cust_SubAccBA_Id { get; set; }

        /// <summary>
        /// Virtual, so the owning header can be loaded on first access through a proxy.
        /// </summary>
        public virtual TrxLocalHRefTrans TrxLocalH { get; set; }
    }
}
