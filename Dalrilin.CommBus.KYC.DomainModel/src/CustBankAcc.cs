/*
 * Holds one bank account of a Cust in table CUST_BANK_ACC, linked to its owner through CustId,
 * which the ForeignKey attribute pairs with the Cust navigation. Its fields and limits match
 * CustAgentBankAcc, except AccName, which allows 45 characters instead of 30.
 */
using Dalrilin.DomainModel;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Dalrilin.CommBus.KYC.DomainModel
{
    [Table("CUST_BANK_ACC")]
    public class CustBankAcc : BaseEntity
    {
        [Column("CUST_BANK_ACC_ID")]
        [DatabaseGenerated(DatabaseGeneratedOption.Identity)]
        public long CustBankAccId { get; set; }
        /// <summary>
        /// Required rejects a null, empty or whitespace branch; BankCode below follows the same
        /// rule.
        /// </summary>
        [Column("BANK_BRANCH")]
        [StringLength(30)]
        [Required]
        public string BankBranch { get; set; }
        [Column("ACC_NO")]
        [StringLength(20)]
        public string AccNo { get; set; }
        [Column("ACC_NAME")]
        [StringLength(45)]
        public string AccName { get; set; }
        [Column("NOTE")]
        [StringLength(4000)]
        public string Note { get; set; }
        [ForeignKey("Cust")]
        [Column("CUST_ID")]
        public long CustId { get; set; }
        [Column("BANK_CODE")]
        [StringLength(10)]
        [Required]
        public string BankCode { get; set; }
        [Display(Name ="Kurs")]
        public string  KodeKurs { get; set; }
        public int IsActive { get; set; }
        public Cust Cust { get; set; }
    }

}//end of namespace Dalrilin.CommBus.KYC.DomainModel
