/*
 * Maps a role row with a required code, a name and an active flag, and lists the users who hold
 * the role.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Dalrilin.DomainModel.User_Management
{
    [Table("REF_ROLE")]
    public class RefRole : BaseEntity
    {
        /// <summary>
        /// Key by Entity Framework's naming convention, assigned by the database.
        /// </summary>
        [Column("REF_ROLE_ID")]
        [DatabaseGenerated(DatabaseGeneratedOption.Identity)]
        public long RefRoleId { get; set; }

        [Required]
        [Column("ROLE_CODE")]
        [StringLength(20)]
        public string RoleCode { get; set; }

        [Column("ROLE_NAME")]
        [StringLength(100)]
        public string RoleName { get; set; }

        /// <summary>
        /// "1" active, "0" inactive; AccountRepository.GetUserRole keeps only "1".
        /// </summary>
        [Column("IS_ACTIVE")]
        [StringLength(1)]
        public string IsActive { get; set; }

        /// <summary>
        /// Other side of RefUser.RefRoles; the USER_ROLE join table is configured in AMContext, not
        /// by attributes here.
        /// </summary>
        public virtual ICollection<RefUser> RefUsers { get; set; }
    }
}
