using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Dalrilin.DomainModel.User_Management
{
    /// <summary>
    /// A sign-in account. Each user is one employee (RefEmp) and holds roles through USER_ROLE
    /// (mapped in AMContext).
    /// </summary>
    [Table("REF_USER")]
    public class RefUser : BaseEntity
    {
        [Column("REF_USER_ID")]
        [DatabaseGenerated(DatabaseGeneratedOption.Identity)]
        public long RefUserId { get; set; }

        [Required]
        [Column("USER_NAME")]
        [StringLength(50)]
        public string UserName { get; set; }

        /// <summary>
        /// The password hash.
        /// </summary>
        [Column("PASSWORD")]
        [StringLength(200)]
        public string Password { get; set; }

        [Column("FAIL_PWD_COUNT")]
        public int FailPwdCount { get; set; }

        /// <summary>
        /// "1" locked out, "0" not.
        /// </summary>
        [Column("IS_LOCKED_OUT")]
        [StringLength(1)]
        public string IsLockedOut { get; set; }

        /// <summary>
        /// "1" active, "0" inactive.
        /// </summary>
        [Column("IS_ACTIVE")]
        [StringLength(1)]
        public string IsActive { get; set; }

        [Column("REF_EMP_ID")]
        public long RefEmpId { get; set; }

        [ForeignKey("RefEmpId")]
        public virtual RefEmp RefEmp { get; set; }

        public virtual ICollection<RefRole> RefRoles { get; set; }
    }
}
