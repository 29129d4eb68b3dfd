/*
 * Stores one adjustment row under a unique code. It records the currency by id, code and name, an
 * amount and a current balance, the adjusting user, an account id with account and sub-account
 * type codes, a reason, a CIF number and a company name.
 */
using System;
using System.Data.Entity;
using System.Data.Entity.ModelConfiguration.Conventions;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity.Infrastructure;
using Dalrilin.DomainModel;
using Dalrilin.Valas.DomainModel.LocalTransaction;

namespace Dalrilin.Valas.DomainModel.LocalTransaction
{
    public class TrxBN_AdjustmentIsOpen : BaseEntity
    {
        [DatabaseGenerated(DatabaseGeneratedOption.Identity)]
        public long Id { get; set; }

        /// <summary>
        /// Unique and required, and at most 20 characters, so a missing, repeated or longer code
        /// fails on save.
        /// </summary>
        [StringLength(20), Index(IsUnique = true), Required]
        public string Adjustment_Code { get; set; }

        /// <summary>
        /// Required on a long adds nothing, since the column is already NOT NULL; a value left
        /// unset still saves as 0.
        /// </summary>
        [Required]
        public long Curr_Id { get; set; }

        [StringLength(20), Required]
        public string Curr_Code { get; set; }

        public string Curr_Name { get; set; }

        /// <summary>
        /// Amount and Current_Balance are separate stored figures; neither is computed from the
        /// other in this class.
        /// </summary>
        public decimal Amount { get; set; }

        public decimal Current_Balance { get; set; }

        [Required]
        public long Adjust_UserId { get; set; }

        [Required]
        public long Acc_Id { get; set; }

        /// <summary>
        /// On these strings Required makes the columns NOT NULL, and by default save validation
        /// also rejects null or empty values.
        /// </summary>
        [Required]
        public string AccTypeCode { get; set; }

        [Required]
        public string SubAccTypeCode { get; set; }

        [Required]
        public string Reason { get; set; }

        [Required]
        public string CIFNumber { get; set; }

        [StringLength(10)]
        public string CompanyName { get; set; }
    }
}
