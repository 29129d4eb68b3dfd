/*
 * Detail line of a TrxBN_Office that moves an Amount of one currency from a source account and
 * bank account to target ones. It also records Amount_Curr_Rate, Amount_Exchange_Rate, a note and
 * whether the rate was edited.
 */
using Dalrilin.DomainModel;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Dalrilin.Valas.DomainModel.LocalTransaction
{
    public class TrxBN_OfficeD : BaseEntity
    {
        [DatabaseGenerated(DatabaseGeneratedOption.Identity)]
        public long Id { get; set; }

        [Required]
        public long Ref_Acc_From_Id { get; set; }
        [Required]
        public long Ref_Acc_To_Id { get; set; }
        [Required]
        public long Ref_BankAcc_From_Id { get; set; }
        [Required]
        public long Ref_BankAcc_To_Id { get; set; }
        [StringLength(20)]
        public string Curr_Code { get; set; }
        public decimal Amount { get; set; }
        public decimal Amount_Curr_Rate { get; set; }
        public decimal Amount_Exchange_Rate { get; set; }

        public string note { get; set; }

        public bool IS_EDIT_RATE { get; set; }

        /// <summary>
        /// No foreign-key property is declared for this navigation, so EF adds its own key column
        /// to link the line to its header.
        /// </summary>
        public virtual TrxBN_Office TrxBN_OFC { get; set; }
    }
    
}
