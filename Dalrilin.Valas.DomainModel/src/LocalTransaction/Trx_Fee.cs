/*
 * Maps a fee transaction. It records the transaction code, office, currency, amount, rate and
 * total, a buy/sell code, customer identity and type, void and void-request flags, a BB link, paid
 * state and a parent code.
 */
using Dalrilin.DomainModel;
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Dalrilin.Valas.DomainModel.LocalTransaction
{
    public class Trx_Fee : BaseEntity
    {
        [DatabaseGenerated(DatabaseGeneratedOption.Identity)]
        public long Id { get; set; }

        /// <summary>
        /// Unique and required, so inserting a second fee with the same code fails at the database.
        /// </summary>
        [StringLength(maximumLength: 20)]
        [Index(IsUnique = true)]
        [Required]
        public string Trx_Code { get; set; }

        [StringLength(50)]
        public string Office_Trx { get; set; }

        [Required]
        [StringLength(20)]
        public string Curr_Code { get; set; }

        [Required]
        public decimal Amount { get; set; }

        /// <summary>
        /// Total is a stored column; nothing in this class computes it from Amount and Rate, so
        /// callers must keep it consistent.
        /// </summary>
        public decimal Rate { get; set; }

        public decimal Total { get; set; }

        [StringLength(maximumLength: 5)]
        public string Bs { get; set; }

        [StringLength(200)]
        public string Notes { get; set; }

        [StringLength(200)]
        public string User_Notes { get; set; }

        [StringLength(20)]
        public string Cif_Number { get; set; }

        public long CustId { get; set; }

        [StringLength(20)]
        public string CustType { get; set; }

        [StringLength(10)]
        public string CompanyName { get; set; }

        [Column("IS_VOID")]
        public bool IsVoid { get; set; }

        /// <summary>
        /// Here VoidBy is a numeric user id, unlike the string VoidBy in TransferBalancePosting.
        /// </summary>
        [Column("VOID_BY")]
        public long VoidBy { get; set; }

        /// <summary>
        /// The property name differs from the column IS_REQUEST_VOID, so LINQ queries use the
        /// property while raw SQL uses the column.
        /// </summary>
        [Column("IS_REQUEST_VOID")]
        public bool IsRequsetVoid { get; set; }

        [Column("IS_BB")]
        public bool IsBb { get; set; }

        [Column("BB_ID")]
        public long BbId { get; set; }

        [Column("IS_PAID")]
        public bool IsPaid { get; set; }

        [StringLength(30)]
        public string Parent_Code { get; set; }
    }
}
