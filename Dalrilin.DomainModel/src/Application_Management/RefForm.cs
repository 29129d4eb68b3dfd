using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Dalrilin.DomainModel.Application_Management
{
    /// <summary>
    /// A screen of the menu, inside one folder. Roles reach it through AuthForm rows.
    /// </summary>
    [Table("REF_FORM")]
    public class RefForm : BaseEntity
    {
        [Column("REF_FORM_ID")]
        [DatabaseGenerated(DatabaseGeneratedOption.Identity)]
        public long RefFormId { get; set; }

        [Required]
        [Column("FORM_CODE")]
        [StringLength(10)]
        public string FormCode { get; set; }

        [Required]
        [Column("FORM_NAME")]
        [StringLength(100)]
        public string FormName { get; set; }

        [Column("ORDER_NO")]
        public int OrderNo { get; set; }

        [Column("FORM_URL")]
        [StringLength(200)]
        public string FormUrl { get; set; }

        /// <summary>
        /// "1" hidden from the menu, "0" shown.
        /// </summary>
        [Column("IS_HIDDEN")]
        [StringLength(1)]
        public string IsHidden { get; set; }

        /// <summary>
        /// Whether the form shows in the open menu (MenuRepository.GetAuthFormByRoleId).
        /// </summary>
        [Column("IS_OPEN")]
        public bool IsOpen { get; set; }

        [Column("CONTROLLER_NAME")]
        [StringLength(100)]
        public string ControllerName { get; set; }

        [Column("REF_FOLDER_ID")]
        public long RefFolderId { get; set; }

        [ForeignKey("RefFolderId")]
        public virtual RefFolder RefFolder { get; set; }

        public virtual ICollection<AuthForm> AuthForms { get; set; }
    }
}
