/*
 * Holds one bank account of a customer agent in table CUST_AGENT_BANK_ACC. CustAgentId carries the
 * owning agent's key, and the ForeignKey attribute pairs it with the CustomerAgent navigation,
 * which is the counterpart of CustAgent.CustAgentBankAccs.
 */
using Dalrilin.DomainModel;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Dalrilin.CommBus.KYC.DomainModel
{
    [Table("CUST_AGENT_BANK_ACC")]
    public class CustAgentBankAcc : BaseEntity
   {
        [Column("CUST_AGENT_BANK_ACC_ID")]
        [DatabaseGenerated(DatabaseGeneratedOption.Identity)]
        public long CustAgentBankAccId { get; set; }
        /// <summary>
        /// BankBranch and BankCode are the only Required fields here, so validation rejects a null
        /// or blank value in either.
        /// </summary>
        [Column("BANK_BRANCH")]
        [StringLength(30)]
        [Required]
        public string BankBranch { get; set; }
        [Column("ACC_NO")]
        [StringLength(20)]
        public string AccNo { get; set; }
        [Column("ACC_NAME")]
        [StringLength(30)]
        public string AccName { get; set; }
        [Column("NOTE")]
        [StringLength(4000)]
        public string Note { get; set; }
        [ForeignKey("CustomerAgent")]
        [Column("CUST_AGENT_ID")]
        public long CustAgentId { get; set; }
        [Column("BANK_CODE")]
        [StringLength(10)]
        [Required]
        public string BankCode { get; set; }
        /// <summary>
        /// Display only sets the label shown for this field, "Kurs"; it does not change how the
        /// value is stored.
        /// </summary>
        [Display(Name = "Kurs")]
        public string KodeKurs { get; set; }
        /// <summary>
        /// An int rather than a bool, with a default of 0.
        /// </summary>
        public int IsActive { get; set; }
        public CustAgent CustomerAgent { get; set; }
    }//end of class CustAgentBankAcc

    
}//end of namespace Dalrilin.CommBus.KYC.DomainModel
