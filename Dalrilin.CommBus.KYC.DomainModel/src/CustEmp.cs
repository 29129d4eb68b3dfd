/*
 * Holds one person record attached to a Cust, stored in CUST_EMP, with identity, birth, contact,
 * job and nationality data, an active flag and a note. Its properties, limits and defaults match
 * CustAgentEmployee. Here CustId and the Cust navigation take the place of the agent link.
 */
using Dalrilin.DomainModel;
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Dalrilin.CommBus.KYC.DomainModel
{
    [Table("CUST_EMP")]
    public class CustEmp : BaseEntity
    {
        /// <summary>
        /// Identity means the database assigns this key on insert; an object that has not been
        /// saved holds 0.
        /// </summary>
        [Column("CUST_EMP_ID")]
        [DatabaseGenerated(DatabaseGeneratedOption.Identity)]
        public long CustEmpId { get; set; }
        /// <summary>
        /// CustId holds the owning Cust's key and is non-nullable, so it can never be null and
        /// reads 0 if it is never set.
        /// </summary>
        [Column("CUST_ID")]
        public long CustId { get; set; }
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
        /// Shows dates as two-digit day, two-digit month and four-digit year separated by hyphens,
        /// and edit fields use the same pattern.
        /// </summary>
        [DisplayFormat(ApplyFormatInEditMode = true, DataFormatString = "{0:dd-MM-yyyy}")]
        [Column("BIRTH_DT")]
        public DateTime? BirthDt { get; set; }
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
        /// <summary>
        /// RefJobId may be null, while IdTypeId and NationalityId are non-nullable and read 0 until
        /// they are assigned.
        /// </summary>
        [Column("REF_JOB_ID")]
        public long? RefJobId { get; set; }
        [Column("JOB_POSITION")]
        [StringLength(30)]
        public string JobPosition { get; set; }
        [Column("PHONE_OFFICE")]
        [StringLength(20)]
        public string Phone_Office{ get; set; }
        [Column("Phone_Home")]
        [StringLength(20)]
        public string Phone_Home{ get; set; }
        [Column("MOBILE_PHN_NO")]
        [StringLength(20)]
        public string MobilePhnNo { get; set; }
        [Column("EMAIL")]
        [StringLength(200)]
        public string Email { get; set; }
        [Column("NATIONALITY_ID")]
        public long NationalityId { get; set; }
        [Column("NPWP")]
        [StringLength(50)]
        public string Npwp { get; set; }
        [Column("PHOTO")]
        [StringLength(100)]
        public string Photo { get; set; }
        /// <summary>
        /// An int flag with a default of 0; the class gives no meaning to its values.
        /// </summary>
        [Column("IS_ACTIVE")]
        public int IsActive { get; set; }

        [Column("NOTE")]
        [StringLength(4000)]
        public string Note { get; set; }

        public Cust Cust { get; set; }
    }//end of class custEmp
}//end of namespace Dalrilin.CommBus.KYC.DomainModel
