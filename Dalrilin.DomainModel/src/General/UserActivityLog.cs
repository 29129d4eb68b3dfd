/*
 * Maps one logged request row, tied to the session it happened in by UserSessionLogId and
 * recording when it came, on which form, controller and action, and at which URL.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Dalrilin.DomainModel.General
{
    /// <summary>
    /// One request made within a user session.
    /// </summary>
    [Table("USER_ACTIVITY_LOG")]
    public class UserActivityLog
    {
        /// <summary>
        /// No member carries [Key]; Entity Framework's naming convention takes UserActivityLogId as
        /// the key, and the database assigns it on insert.
        /// </summary>
        [Column("USER_ACTIVITY_LOG_ID")]
        [DatabaseGenerated(DatabaseGeneratedOption.Identity)]
        public long UserActivityLogId { get; set; }

        [Column("USER_SESSION_LOG_ID")]
        public long UserSessionLogId { get; set; }

        /// <summary>
        /// Uses UserSessionLogId as its foreign key; as that is a non-nullable long, every activity
        /// row must point at a session.
        /// </summary>
        [ForeignKey("UserSessionLogId")]
        public virtual UserSessionLog UserSessionLog { get; set; }

        [Column("REQUEST_DTM")]
        public DateTime RequestDtm { get; set; }

        [Column("FORM_CODE")]
        [StringLength(10)]
        public string FormCode { get; set; }

        [Column("FORM_NAME")]
        [StringLength(100)]
        public string FormName { get; set; }

        [Column("CONTROLLER_NAME")]
        [StringLength(100)]
        public string ControllerName { get; set; }

        /// <summary>
        /// A URL longer than 500 characters exceeds the declared column length.
        /// </summary>
        [Column("URL")]
        [StringLength(500)]
        public string Url { get; set; }

        [Column("ACTION")]
        [StringLength(100)]
        public string action { get; set; }
    }
}
