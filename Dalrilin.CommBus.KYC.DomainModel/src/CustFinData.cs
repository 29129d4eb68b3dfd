/*
 * Holds one row of CUST_FIN_DATA: key-account and credit-limit markers stored as one-character
 * strings, a decimal credit limit and a note.
 */
using Dalrilin.DomainModel;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Dalrilin.CommBus.KYC.DomainModel
{
    [Table("CUST_FIN_DATA")]
    public class CustFinData : BaseEntity
    {
        [Column("CUST_FIN_DATA_ID")]
        [DatabaseGenerated(DatabaseGeneratedOption.Identity)]
        public long CustFinDataId { get; set; }
        /// <summary>
        /// Stored as a one-character string rather than a bool, unlike the matching flags on
        /// CustAgent; this class defines no allowed values.
        /// </summary>
        [Column("IS_KEY_ACCOUNT")]
        [StringLength(1)]
        public string IsKeyAccount { get; set; }
        [Column("HAS_CREDIT_LIMIT")]
        [StringLength(1)]
        public string HasCreditLimit { get; set; }
        /// <summary>
        /// Non-nullable decimal, so an unset limit reads 0.
        /// </summary>
        [Column("CREDIT_LIMIT_VALUE")]
        public decimal CreditLimitValue { get; set; }
        [Column("NOTE")]
        [StringLength(4000)]
        public string Note { get; set; }
    }
}
