using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Dalrilin.DomainModel.Organization
{
    /// <summary>
    /// A bank account held by the company's offices, found by its account number.
    /// </summary>
    [Table("OFFICE_BANK_ACC")]
    public class OfficeBankAcc : BaseEntity
    {
        [Column("OFFICE_BANK_ACC_ID")]
        [DatabaseGenerated(DatabaseGeneratedOption.Identity)]
        public long OfficeBankAccId { get; set; }

        [Required]
        [Column("ACC_NO")]
        [StringLength(50)]
        public string AccNo { get; set; }

        /// <summary>
        /// "1" active; any other value counts as inactive.
        /// </summary>
        [Column("IS_ACTIVE")]
        [StringLength(1)]
        public string IsActive { get; set; }
    }
}
