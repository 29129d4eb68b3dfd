/*
 * Maps REF_MASTER: each row is a coded reference value with a description, a string active flag,
 * and the type it belongs to. The type is reached through a code string rather than a numeric id.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Dalrilin.DomainModel.General
{
    /// <summary>
    /// A reference code of one RefMasterType.
    /// </summary>
    [Table("REF_MASTER")]
    public class RefMaster : BaseEntity
    {
        [Column("REF_MASTER_ID")]
        [DatabaseGenerated(DatabaseGeneratedOption.Identity)]
        public long RefMasterId { get; set; }

        [Required]
        [Column("MASTER_CODE")]
        [StringLength(20)]
        public string MasterCode { get; set; }

        [Column("DESC")]
        [StringLength(200)]
        public string Desc { get; set; }

        /// <summary>
        /// "1" active, "0" inactive.
        /// </summary>
        [Column("IS_ACTIVE")]
        [StringLength(1)]
        public string IsActive { get; set; }

        /// <summary>
        /// Optional string of at most 20 characters. It serves as the foreign key to RefMasterType,
        /// so it holds the type's code value.
        /// </summary>
        [Column("REF_MASTER_TYPE_CODE")]
        [StringLength(20)]
        public string RefMasterTypeCode { get; set; }

        /// <summary>
        /// A ForeignKey on a string property requires the principal key of RefMasterType to be a
        /// string of matching type, not a numeric id.
        /// </summary>
        [ForeignKey("RefMasterTypeCode")]
        public virtual RefMasterType RefMasterType { get; set; }
    }
}
