/*
 * Entity recording one adjustment to an account in a currency. It holds a unique adjustment code,
 * the currency id, code and name, the Amount and Current_Balance, the adjusting user, the account
 * id and type codes, a reason and a CIF number.
 */
using Dalrilin.DomainModel;
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Dalrilin.Valas.DomainModel.LocalTransaction
{
    public class TrxBN_Adjustment : BaseEntity
    {
        [DatabaseGenerated(DatabaseGeneratedOption.Identity)]
        public long Id { get; set; }
        
        /// <summary>
        /// The code is both required and unique, so each adjustment needs a fresh value or the
        /// insert fails.
        /// </summary>
        [StringLength(20)]
        [Index(IsUnique = true)]
        [Required()]
        public string Adjustment_Code { get; set; }

        [Required]
        public long Curr_Id { get; set; }
        [Required, StringLength(20)]
        public string Curr_Code { get; set; }
        public string Curr_Name { get; set; }
        public decimal Amount { get; set; }
        public decimal Current_Balance { get; set; }

        [Required]
        public long Adjust_UserId { get; set; }
        [Required]
        public long Acc_Id { get; set; }
        /// <summary>
        /// These required strings have no length cap here, unlike Curr_Code and CompanyName.
        /// </summary>
        [Required]
        public string  AccTypeCode { get; set; }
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
