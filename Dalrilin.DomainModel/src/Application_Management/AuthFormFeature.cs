using System.ComponentModel.DataAnnotations.Schema;

namespace Dalrilin.DomainModel.Application_Management
{
    /// <summary>
    /// Grants one feature of a form to the role of its AuthForm. The seed writes these without
    /// audit values, so this entity carries none.
    /// </summary>
    [Table("AUTH_FORM_FEATURE")]
    public class AuthFormFeature
    {
        [Column("AUTH_FORM_FEATURE_ID")]
        [DatabaseGenerated(DatabaseGeneratedOption.Identity)]
        public long AuthFormFeatureId { get; set; }

        /// <summary>
        /// Optional link to the form permission (AMContext maps it).
        /// </summary>
        [Column("AUTH_FORM_ID")]
        public long? AuthFormId { get; set; }

        public virtual AuthForm AuthForm { get; set; }

        [Column("REF_FORM_FEATURE_ID")]
        public long RefFormFeatureId { get; set; }

        [ForeignKey("RefFormFeatureId")]
        public virtual RefFormFeature RefFormFeature { get; set; }
    }
}
