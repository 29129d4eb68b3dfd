using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Dalrilin.DomainModel.General
{
    /// <summary>
    /// A type that groups reference codes (RefMaster); keyed by its code.
    /// </summary>
    [Table("REF_MASTER_TYPE")]
    public class RefMasterType : BaseEntity
    {
        [Key]
        [Column("REF_MASTER_TYPE_CODE")]
        [StringLength(20)]
        public string RefMasterTypeCode { get; set; }

        [Column("DESC")]
        [StringLength(200)]
        public string Desc { get; set; }

        /// <summary>
        /// "1" active, "0" inactive.
        /// </summary>
        [Column("IS_ACTIVE")]
        [StringLength(1)]
        public string IsActive { get; set; }
    }
}
