/*
 * Holds one person record attached to a customer agent, stored in CUST_AGENT_EMPLOYEE. The record
 * carries identity, birth, contact, job and nationality data together with an active flag and a
 * note. CustAgentId and the CustomerAgent navigation tie it to its CustAgent, which lists these
 * records in CustAgentEmps. Its properties and limits match CustEmp, which attaches the same shape
 * of record to a Cust instead.
 */
using Dalrilin.DomainModel;
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Dalrilin.CommBus.KYC.DomainModel
{
    [Table("CUST_AGENT_EMPLOYEE")]
    public class CustAgentEmployee : BaseEntity
    {
        /// <summary>
        /// Key marks this as the primary key explicitly, and Identity lets the database assign it
        /// on insert.
        /// </summary>
        [Key]
        [Column("CUST_AGENT_EMP_ID")]
        [DatabaseGenerated(DatabaseGeneratedOption.Identity)]
        public long CustAgentEmpId { get; set; }
        [Column("CUST_AGENT_ID")]
        public long CustAgentId { get; set; }
        [Column("NAME")]
        [StringLength(100)]
        public string Name { get; set; }
        [Column("ADDR")]
        [StringLength(200)]
        public string Addr { get; set; }
        [Column("BIRTH_PLACE")]
        [StringLength(100)]
        public string BirthPlace { get; set; }
        /// <summary>
        /// Dates render as a two-digit day, a two-digit month and a four-digit year joined by
        /// hyphens. ApplyFormatInEditMode applies the same pattern to edit fields, so input forms
        /// show the value that way too.
        /// </summary>
        [DisplayFormat(ApplyFormatInEditMode = true, DataFormatString = "{0:dd-MM-yyyy}")]
        [Column("BIRTH_DT")]
        public DateTime? BirthDt { get; set; }
        /// <summary>
        /// Non-nullable, so an unset id type reads 0 rather than null.
        /// </summary>
        [Column("ID_TYPE_ID")]
        public long IdTypeId { get; set; }
        public string IdTypePreview { get; set; }
        [Column("ID_NO")]
        [StringLength(50)]
        public string IdNo { get; set; }
        [Column("ID_EXPIRED_DT")]
        public DateTime? IdExpiredDt { get; set; }
        [Column("GENDER")]
        [StringLength(1)]
        public string Gender { get; set; }
        [Column("REF_JOB_ID")]
        public long? RefJobId { get; set; }
        [Column("JOB_POSITION")]
        [StringLength(30)]
        public string JobPosition { get; set; }
        [Column("PHONE_OFFICE")]
        [StringLength(20)]
        public string Phone_Office { get; set; }
        [Column("PHONE_HOME")]
        [StringLength(20)]
        public string Phone_Home{ get; set; }
        [Column("MOBILE_PHN_NO")]
        [StringLength(20)]
        public string MobilePhnNo { get; set; }
        [Column("EMAIL")]
        [StringLength(200)]
        public string Email { get; set; }
        /// <summary>
        /// Also non-nullable: NationalityId is 0 until it is set, unlike the nullable RefJobId
        /// above.
        /// </summary>
        [Column("NATIONALITY_ID")]
        public long NationalityId { get; set; }
        [Column("NPWP")]
        [StringLength(50)]
        public string Npwp { get; set; }
        [Column("PHOTO")]
        [StringLength(100)]
        public string Photo { get; set; }
        /// <summary>
        /// IsActive is an int rather than a bool, and this class gives its values no meaning; it
        /// defaults to 0.
        /// </summary>
        [Column("IS_ACTIVE")]
        public int IsActive { get; set; }
        [Column("NOTE")]
        [StringLength(4000)]
        public string Note { get; set; }
        public CustAgent CustomerAgent { get; set; }
    }//end of class CustAgentEmployee
}//end of namespace Dalrilin.CommBus.KYC.DomainModel
