using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Dalrilin.DomainModel.Organization
{
    /// <summary>
    /// A unit of the organization tree; a null ParentId marks a root (AMContext maps ParentOrg).
    /// </summary>
    [Table("REF_ORG")]
    public class RefOrg : BaseEntity
    {
        [Column("REF_ORG_ID")]
        [DatabaseGenerated(DatabaseGeneratedOption.Identity)]
        public long RefOrgId { get; set; }

        [Required]
        [Column("ORG_NAME")]
        [StringLength(100)]
        public string OrgName { get; set; }

        [Column("HIERARCHY_NO")]
        public int HierarchyNo { get; set; }

        /// <summary>
        /// "1" active, "0" inactive.
        /// </summary>
        [Column("IS_ACTIVE")]
        [StringLength(1)]
        public string IsActive { get; set; }

        [Column("PARENT_ID")]
        public long? ParentId { get; set; }

        public virtual RefOrg ParentOrg { get; set; }
    }
}
