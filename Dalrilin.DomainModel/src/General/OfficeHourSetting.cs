/*
 * Maps OFFICE_HOUR_SETTING rows, each with an identity key, an office code and a bool active flag,
 * plus the audit columns from BaseEntity.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Dalrilin.DomainModel.General
{
    /// <summary>
    /// Working-hour setting of one office, linked to RefOffice by OfficeCode.
    /// </summary>
    [Table("OFFICE_HOUR_SETTING")]
    public class OfficeHourSetting : BaseEntity
    {
        [Column("OFFICE_HOUR_SETTING_ID")]
        [DatabaseGenerated(DatabaseGeneratedOption.Identity)]
        public long OfficeHourSettingId { get; set; }

        /// <summary>
        /// Required and at most 20 characters. No navigation property is declared, so the link to
        /// RefOffice rests on matching code values only.
        /// </summary>
        [Required]
        [Column("OFFICE_CODE")]
        [StringLength(20)]
        public string OfficeCode { get; set; }

        /// <summary>
        /// A bool, unlike the "1"/"0" string flags of RefMaster and RefFolder.
        /// </summary>
        [Column("IS_ACTIVE")]
        public bool IsActive { get; set; }
    }
}
