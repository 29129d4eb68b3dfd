/*
 * Maps a miscellaneous adjustment between two accounts. It carries currency, amount, adjusting
 * user, source and notes, plus from and to office codes, from and to CIF numbers, and an approval
 * status with the approver's name.
 */
using Dalrilin.DomainModel;
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Dalrilin.Valas.DomainModel.LocalTransaction
{
    public class TrxMiscAdjustment : BaseEntity
    {
        [DatabaseGenerated(DatabaseGeneratedOption.Identity)]
        public long Id { get; set; }

        /// <summary>
        /// A unique, required code of at most 20 characters; a duplicate fails at the database on
        /// save.
        /// </summary>
        [StringLength(maximumLength: 20)]
        [Index(IsUnique = true)]
        [Required]
        public string Adjustment_Code { get; set; }

        public long Office_id { get; set; }

        [Required]
        [StringLength(20)]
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

        [StringLength(10)]
        public string CompanyName { get; set; }

        /// <summary>
        /// The two office fields have different limits, 8 and 20 characters, so a value valid for
        /// OfficeTo can be too long for OfficeFrom.
        /// </summary>
        [StringLength(8)]
        public string OfficeFrom { get; set; }

        [StringLength(20)]
        public string OfficeTo { get; set; }

        /// <summary>
        /// The approval status is a plain int with no enum in this class, so the meaning of each
        /// value comes from the code that sets it.
        /// </summary>
        [Column("APPROVAL_STATUS")]
        public int Approval_Status { get; set; }

        [Column("APPROVAL_NAME")]
        [StringLength(25)]
        public string Approval_Name { get; set; }

        [Column("CIF_FROM")]
        [StringLength(25)]
        public string CIF_From { get; set; }

        [Column("CIF_TO")]
        [StringLength(25)]
        public string CIF_TO { get; set; }
    }//end-TrxMiscAdjustment
}
