using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Dalrilin.DomainModel.Application_Management
{
    /// <summary>
    /// A feature a form permission can grant: CREATE, READ, UPDATE or DELETE. The seed writes
    /// features without audit values, so this entity carries none.
    /// </summary>
    [Table("REF_FORM_FEATURE")]
    public class RefFormFeature
    {
        [Column("REF_FORM_FEATURE_ID")]
        [DatabaseGenerated(DatabaseGeneratedOption.Identity)]
        public long RefFormFeatureId { get; set; }

        [Required]
        [Column("FEATURE_NAME")]
        [StringLength(50)]
        public string FeatureName { get; set; }
    }
}
