/*
 * Maps a balance transfer between two accounts. Each account is identified by an id and a
 * sub-account type code, with optional user, counterparty-type and CIF on each side. The record
 * also carries the amount, a rounded IDR amount, void state, a link to a stock sheet, and invoice
 * number and print count.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Dalrilin.DomainModel;

namespace Dalrilin.Valas.DomainModel.LocalTransaction
{
    public class TransferBalancePosting : BaseEntity
    {
        [DatabaseGenerated(DatabaseGeneratedOption.Identity)]
        public long Id { get; set; }

        /// <summary>
        /// The unique index makes the database reject a second posting with the same code, so codes
        /// must be generated distinct before insert.
        /// </summary>
        [StringLength(maximumLength: 20)]
        [Index(IsUnique = true)]
        [Required]
        public string Adjustment_Code { get; set; }

        public long Office_id { get; set; }

        /// <summary>
        /// Unlike Curr_Code in TrxMiscAdjustment, this one has no length limit.
        /// </summary>
        [Required]
        public string Curr_Code { get; set; }

        public string Curr_Name { get; set; }

        [Required]
        public DateTime Tgl_Adjustment { get; set; }

        [Required]
        public long Acc_Id { get; set; }

        public string SubAccTypeCode { get; set; }

        public long ToAcc_Id { get; set; }

        public string ToSubAccTypeCode { get; set; }

        [Required]
        public decimal Amount { get; set; }

        [Required]
        public long Adjust_UserId { get; set; }

        public string Notes { get; set; }

        public int Source { get; set; }

        public string User_Notes { get; set; }

        /// <summary>
        /// The user ids on both sides are nullable, so a transfer can be stored without either
        /// party being a user.
        /// </summary>
        public long? FromUserId { get; set; }

        public long? ToUserId { get; set; }

        public string FromCPType { get; set; }

        public string ToCPType { get; set; }

        public string FromCIF { get; set; }

        public string ToCIF { get; set; }

        [StringLength(10)]
        public string CompanyName { get; set; }

        /// <summary>
        /// Amount IDR Bulat
        /// </summary>
        [Column("AMOUNT_REAL")]
        public decimal AmountReal { get; set; }
        /// <summary>
        /// Voiding is a flag on the row rather than a delete, and VoidBy is stored as a string
        /// here.
        /// </summary>
        [Column("IS_VOID")]
        public bool IsVoid { get; set; }
        public string VoidBy { get; set; }
        public string RefTransSheetStock { get; set; }

        [StringLength(30)]
        public string InvoiceNo { get; set; }

        public long PrintInv_Count { get; set; }

    }//end-TransferBalancePosting
}
