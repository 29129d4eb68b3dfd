/*
 * Maps one row of the CUST_DTTOT table for Entity Framework-style persistence: a person's identity
 * details, up to four aliases, and a set of approve, delete and request-delete fields. The Column
 * attributes fix every database column name, so property names can differ in spelling or casing
 * without changing the schema. StringLength caps each text column, and the bool and DateTime?
 * fields hold the approval and deletion state.
 */
using Dalrilin.DomainModel;
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Dalrilin.CommBus.KYC.DomainModel
{
    [Table("CUST_DTTOT")]
    public class CustDTTOT:BaseEntity
    {

        /// <summary>
        /// Identity key: the database assigns the value on insert, so callers read it back after
        /// saving rather than choosing it.
        /// </summary>
        [Column("CUST_ID")]
        [Key]
        [DatabaseGenerated(DatabaseGeneratedOption.Identity)]
        public long CustId { get; set; }

        [Column("CUST_TYPE")]
        [StringLength(15)]
        public string CustType { get; set; }

        [Column("CUST_NAME")]
        [StringLength(200)]
        public string CustName { get; set; }

        [Column("ADDR")]
        [StringLength(200)]
        public string Addr { get; set; }

        [Column("NPWP")]
        [StringLength(50)]
        public string Npwp { get; set; }

        [Column("NOTE")]
        [StringLength(4000)]
        public string Note { get; set; }
        [Column("WN")]
        [StringLength(200)]
        public string WN { get; set; }

        [Column("NICKNAME")]
        [StringLength(100)]
        public string Nickname { get; set; }

        [Column("ALIAS2")]
        [StringLength(100)]
        public string Alias2 { get; set; }

        [Column("ALIAS3")]
        [StringLength(100)]
        public string Alias3 { get; set; }

        [Column("ALIAS4")]
        [StringLength(100)]
        public string Alias4 { get; set; }

        [Column("ALIAS5")]
        [StringLength(100)]
        public string Alias5 { get; set; }

        [Column("ID_NO")]
        [StringLength(50)]
        public string IdNo { get; set; }

        [Column("GENDER")]
        [StringLength(1)]
        public string Gender { get; set; }

        [Column("TEMPAT_LAHIR")]
        [StringLength(100)]
        public string TempatLahir { get; set; }

        /// <summary>
        /// Held as free text of up to 100 characters rather than a DateTime, so the model itself
        /// applies no date parsing or range check to it.
        /// </summary>
        [Column("TANGGAL_LAHIR")]
        [StringLength(100)]
        public string TanggalLahir { get; set; }

        [Column("EMAIL")]
        [StringLength(250)]
        public string email { get; set; }

        [Column("MOBILE_PHN_NO_1")]
        [StringLength(20)]
        public string MobilePhnNo1 { get; set; }

        /// <summary>
        /// Approval and deletion are each split into a flag, a who field and a nullable timestamp;
        /// the bools default to false and the dates stay null until set.
        /// </summary>
        [Column("IS_APPROVE")]
        public bool IS_APPROVE { get; set; }

        [Column("APPROVE_BY")]
        [StringLength(50)]
        public string APPROVEBY { get; set; }

        [Column("IS_DELETE")]
        public bool IS_DELETE { get; set; }

        [Column("APPROVE_DELETE_BY")]
        [StringLength(50)]
        public string APPROVE_DELETE_BY { get; set; }

        [Column("APPROVE_DATE")]
        public DateTime? ApproveDate { get; set; }

        [Column("DELETE_DATE")]
        public DateTime? DeleteDate { get; set; }

        /// <summary>
        /// The mixed casing in the property name has no effect on the schema, because the Column
        /// attribute fixes the column name as IS_REQUEST_DELETE.
        /// </summary>
        [Column("IS_REQUEST_DELETE")]
        public bool IS_REQUESt_DELETE { get; set; }

        [Column("USR_CRT_CUST_NAME")]
        [StringLength(20)]
        public string UserCustNameCreate { get; set; }

    }
}
