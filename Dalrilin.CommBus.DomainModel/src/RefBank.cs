/*
 * Maps rows of the REF_BANK table: a database-generated key, a required code of at most ten
 * characters, an optional name and a one-character active flag.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Dalrilin.CommBus.DomainModel;

namespace Dalrilin.CommBus.DomainModel
{
    [Table("REF_BANK")]
    public class RefBank : Dalrilin.DomainModel.BaseEntity
    {
        /// <summary>
        /// Assigned by the database on insert, so new entities leave it at zero.
        /// </summary>
        [Column("REF_BANK_ID")]
        [DatabaseGenerated(DatabaseGeneratedOption.Identity)]
        public long RefBankId { get; set; }
        [Required]
        [Column("BANK_CODE")]
        [StringLength(10)]
        public string BankCode { get; set; }
        [Column("BANK_NAME")]
        [StringLength(100)]
        public string BankName { get; set; }
        /// <summary>
        /// "1" for an active bank.
        /// </summary>
        [Column("IS_ACTIVE")]
        [StringLength(1)]
        public string IsActive { get; set; }
    }
}
