using System.Collections.Generic;
using System.ComponentModel.DataAnnotations.Schema;
using Dalrilin.DomainModel.User_Management;

namespace Dalrilin.DomainModel.Application_Management
{
    /// <summary>
    /// Grants one form to one role; its features are granted through AuthFormFeature rows.
    /// </summary>
    [Table("AUTH_FORM")]
    public class AuthForm : BaseEntity
    {
        [Column("AUTH_FORM_ID")]
        [DatabaseGenerated(DatabaseGeneratedOption.Identity)]
        public long AuthFormId { get; set; }

        [Column("REF_ROLE_ID")]
        public long RefRoleId { get; set; }

        [ForeignKey("RefRoleId")]
        public virtual RefRole RefRole { get; set; }

        /// <summary>
        /// Optional link to the form (AMContext maps it).
        /// </summary>
        [Column("REF_FORM_ID")]
        public long? RefFormId { get; set; }

        public virtual RefForm RefForm { get; set; }

        public virtual ICollection<AuthFormFeature> AuthFormFeatures { get; set; }
    }
}
