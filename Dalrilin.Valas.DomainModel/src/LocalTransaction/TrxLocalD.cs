/*
 * Detail line of a TrxLocalH transaction, mapped to table TRX_LOCAL_D. It holds one currency
 * against a base currency, a bank note condition with its id and rate, the quantity, amounts and
 * rates, and a note. Ten account reference ids, split between office and customer, complete the
 * line.
 */
using Dalrilin.DomainModel;
using System.ComponentModel.DataAnnotations.Schema;
using System.ComponentModel.DataAnnotations;

namespace Dalrilin.Valas.DomainModel.LocalTransaction
{
    [Table("TRX_LOCAL_D")]
    public class TrxLocalD : BaseEntity
    {
        [Column("TRX_LOCAL_D_ID")]
        [DatabaseGenerated(DatabaseGeneratedOption.Identity)]
        public long TrxLocalDId { get; set; }

        /// <summary>
        /// This matches the header's key name, so together with the TrxLocalH navigation EF uses it
        /// as the foreign key by convention.
        /// </summary>
        [Column("TRX_LOCAL_H_ID")]
        public long TrxLocalHId { get; set; }

        [Column("CURR_CODE")]
        [StringLength(20)]
        public string CurrCode { get; set; }

        [Column("BASE_CURR_CODE")]
        [StringLength(20)]
        public string BaseCurrCode { get; set; }

        [Column("BANK_NOTE_COND")]        
        [StringLength(100)]
        public string BankNoteCond { get; set; }
        /// <summary>
        /// Unlike their neighbours, these fields carry no Column attribute, so no explicit column
        /// name is set for them.
        /// </summary>
        public long BankNoteCondId { get; set; }
        public decimal BNCondRate { get; set; }

        public decimal QTY { get; set; }

        /// <summary>
        /// The amounts and rates are nullable, so a line can be saved before they are known, and
        /// code reading them must handle null.
        /// </summary>
        [Column("BUY_SELL_AMOUNT")] 
        public decimal? BuySellAmount { get; set; }

        [Column("RATE")] 
        public decimal? Rate { get; set; }

        [Column("TRX_RATE")]
        public decimal? TrxRate { get; set; }

        /// <summary>
        /// A one-character string rather than a bool, so callers must agree on the characters used.
        /// </summary>
        [Column("IS_RATE_EDITED")]
        [StringLength(1)]
        public string IsRateEdited { get; set; }

        [Column("SUB_AMOUNT")]
        public decimal? SubAmount { get; set; }

        [Column("NOTE")]
        [StringLength(4000)]
        public string Note { get; set; }

        /// <summary>
        /// Five office-side and five customer-side account ids are stored as plain longs with no
        /// navigation. An unset id is 0, and nothing here checks that the account exists.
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

        public virtual TrxLocalH TrxLocalH { get; set; }
    }
}
