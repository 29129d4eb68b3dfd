using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Dalrilin.DomainModel.Application_Management
{
    /// <summary>
    /// A menu folder. Root folders have HierarchyNo 0 and no parent; children are found by
    /// ParentId (AMContext maps ParentFolder).
    /// </summary>
    [Table("REF_FOLDER")]
    public class RefFolder : BaseEntity
    {
        [Column("REF_FOLDER_ID")]
        [DatabaseGenerated(DatabaseGeneratedOption.Identity)]
        public long RefFolderId { get; set; }

        [Required]
        [Column("FOLDER_NAME")]
        [StringLength(100)]
        public string FolderName { get; set; }

        [Column("PARENT_ID")]
        public long? ParentId { get; set; }

        public virtual RefFolder ParentFolder { get; set; }

        [Column("HIERARCHY_NO")]
        public int HierarchyNo { get; set; }

        [Column("ORDER_NO")]
        public int OrderNo { get; set; }

        /// <summary>
        /// "1" hidden from the menu, "0" shown.
        /// </summary>
        [Column("IS_HIDDEN")]
        [StringLength(1)]
        public string IsHidden { get; set; }
    }
}
