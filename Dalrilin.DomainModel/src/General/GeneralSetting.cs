using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Dalrilin.DomainModel.General
{
    /// <summary>
    /// An application setting, found by GsCode. GsValue is text (e.g. "0%"); readers parse it.
    /// </summary>
    [Table("GENERAL_SETTING")]
    public class GeneralSetting : BaseEntity
    {
        [Column("GENERAL_SETTING_ID")]
        [DatabaseGenerated(DatabaseGeneratedOption.Identity)]
        public long GeneralSettingId { get; set; }

        [Required]
        [Column("GS_CODE")]
        [StringLength(50)]
        public string GsCode { get; set; }

        [Column("GS_NAME")]
        [StringLength(100)]
        public string GsName { get; set; }

        [Column("GS_VALUE")]
        [StringLength(500)]
        public string GsValue { get; set; }

        [Column("FORM_DESC")]
        [StringLength(500)]
        public string FormDesc { get; set; }

        /// <summary>
        /// "1" when the value may be changed after seeding, "0" when not.
        /// </summary>
        [Column("IS_UPDATEABLE")]
        [StringLength(1)]
        public string IsUpdateable { get; set; }
    }
}
