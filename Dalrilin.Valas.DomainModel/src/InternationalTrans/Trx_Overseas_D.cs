/*
 * Entity Framework line of a Trx_Overseas transaction, with a unique Overseas_TransCode_No, a
 * transaction code and name, a currency, and stored amounts for quantity, rates, fees, total and
 * balance. It also keeps the last IDR rate and its time, void flags, assignment ids, and further
 * flags mapped to fixed column names.
 */
using Dalrilin.DomainModel;
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Dalrilin.Valas.DomainModel.InternationalTrans
{
    public class Trx_Overseas_D : BaseEntity
    {
        [DatabaseGenerated(DatabaseGeneratedOption.Identity)]
        public long Id { get; set; }
        /// <summary>
        /// Ref_Id is a plain long, separate from the TrxOverseas navigation further down.
        /// </summary>
        public long Ref_Id { get; set; }
        [StringLength(36)]
        [Index(IsUnique = true)]
        [Required]
        public string Overseas_TransCode_No { get; set; }
        [Required]
        public int Overseas_TransCode { get; set; }
        [StringLength(25)]
        [Required]
        public string Overseas_TransCode_Name { get; set; }
        [Required]
        public long Currency_Id { get; set; }
        /// <summary>
        /// Required but with no length attribute, so it maps to an unbounded column.
        /// </summary>
        [Required]
        public string Currency_Code { get; set; }
        public decimal QTY { get; set; }
        public decimal Rates { get; set; }
        public decimal Fees { get; set; }
        public decimal System_Rates { get; set; }
        public decimal Total { get; set; }
        public decimal Balance { get; set; }
        [StringLength(500)]
        public string Note { get; set; }
        public string UserNotes { get; set; }
        public bool IsChangeRate { get; set; }
        public long AssignCarrierId { get; set; }
        public long AssignAgentId { get; set; }
        public DateTime? LastUpdateIDRRate { get; set; }
        public decimal LastIDRRate { get; set; }
        public virtual Trx_Overseas TrxOverseas { get; set; }

        /// <summary>
        /// These Column attributes fix the database names, so the column names stay as given even
        /// if the properties are renamed.
        /// </summary>
        [Column("IS_REQUEST_VOID")]
        public bool IsRequsetVoid { get; set; }
        [Column("IS_VOID")]
        public bool IsVoid { get; set; }
        [Column("IS_BB")]
        public bool IsBb { get; set; }
        [Column("BB_ID")]
        public long BbId { get; set; }
        [Column("AMOUNT_REAL")]
        public decimal AmountReal { get; set; }

        public long RefTrxlocalHId { get; set; }

        public bool IsTT { get; set; }
    }
}
