/*
 * Holds one row of LOG_ACTIVITY_USERS, tying a user and office to a form, a controller function
 * and an action, with a referenced id, a flag, an optional field name and a description. The text
 * columns UserName, FormCode, FormName, ControllerFunc and Action are Required, so validation
 * refuses a row that leaves any of them null or blank.
 */
using Dalrilin.DomainModel;
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Dalrilin.CommBus.KYC.DomainModel
{
    [Table("LOG_ACTIVITY_USERS")]
    public class LogActivityUsers : BaseEntity
    {
        /// <summary>
        /// Key marks Id as the primary key, and Identity has the database assign it on insert.
        /// </summary>
        [Key]
        [Column("Id")]
        [DatabaseGenerated(DatabaseGeneratedOption.Identity)]
        public long Id { get; set; }
        [Column("USER_ID")]
        public long UserId { get; set; }
        [Column("USERNAME")]
        [StringLength(50)]
        [Required]
        public string UserName { get; set; }
        [Column("OFFICE_ID")]
        [Required]
        public long OfficeId { get; set; }
        [Column("FORM_CODE")]
        [StringLength(20)]
        [Required]
        public string FormCode { get; set; }
        [Column("FORM_NAME")]
        [StringLength(50)]
        [Required]
        public string FormName { get; set; }
        [Column("CONTROLLER_FUNC")]
        [StringLength(150)]
        [Required]
        public string ControllerFunc { get; set; }

        [Column("ACTION")]
        [StringLength(50)]
        [Required]
        public string Action { get; set; }
        /// <summary>
        /// RefId cannot be null; if it is never set, it reads 0.
        /// </summary>
        [Column("REF_ID")]
        public long RefId { get; set; }
        /// <summary>
        /// IsSpesified and SpesField map to IS_SPECIFIED and SPECIFIED_FIELD; this class does not
        /// tie one value to the other.
        /// </summary>
        [Column("IS_SPECIFIED")]
        public bool IsSpesified { get; set; }
        [Column("SPECIFIED_FIELD")]
        [StringLength(100)]
        public string SpesField { get; set;}
        [Column("Description")]
        public string Description { get; set; }
    }
}
