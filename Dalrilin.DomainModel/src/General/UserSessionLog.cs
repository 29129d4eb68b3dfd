using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Dalrilin.DomainModel.General
{
    /// <summary>
    /// One sign-in session: who, at which office and in which role, from login to logout.
    /// </summary>
    [Table("USER_SESSION_LOG")]
    public class UserSessionLog
    {
        [Column("USER_SESSION_LOG_ID")]
        [DatabaseGenerated(DatabaseGeneratedOption.Identity)]
        public long UserSessionLogId { get; set; }

        [Column("USERNAME")]
        [StringLength(50)]
        public string Username { get; set; }

        [Column("OFFICE_CODE")]
        [StringLength(20)]
        public string OfficeCode { get; set; }

        [Column("OFFICE_NAME")]
        [StringLength(100)]
        public string OfficeName { get; set; }

        [Column("ROLE_CODE")]
        [StringLength(20)]
        public string RoleCode { get; set; }

        [Column("ROLE_NAME")]
        [StringLength(100)]
        public string RoleName { get; set; }

        [Column("LOGIN_DTM")]
        public DateTime LoginDtm { get; set; }

        /// <summary>
        /// Null while the session is open.
        /// </summary>
        [Column("LOGOUT_DTM")]
        public DateTime? LogoutDtm { get; set; }
    }
}
