/*
 * Describes one row of table CUST_AGENT. Column attributes tie each property to its column, and
 * StringLength sets the size limits. Besides identity, contact and flag fields, the row holds two
 * child collections, CustAgentEmps and CustAgentBankAccs, whose items point back to it through
 * their own CustAgentId. RefCustLevelId links the row to a RefCustLevel through the ForeignKey
 * attribute, and a null id leaves that link unset.
 */
using Dalrilin.DomainModel;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Dalrilin.CommBus.KYC.DomainModel
{
    [Table("CUST_AGENT")]
    public class CustAgent : BaseEntity
    {
        /// <summary>
        /// One-character type codes, sized to fit the StringLength(1) limit on CustType;
        /// CustNCIF_Model declares the same three values.
        /// </summary>
        public const string CUST_TYPE_PERSONAL = "P";
        public const string CUST_TYPE_COMPANY = "C";
        public const string CUST_TYPE_WALKEDIN = "W";

        /// <summary>
        /// Identity means the database assigns this value on insert, so an object that has not been
        /// saved yet still holds the default 0.
        /// </summary>
        [Column("CUST_AGENT_ID")]
        [DatabaseGenerated(DatabaseGeneratedOption.Identity)]
        public long CustAgentId { get; set; }
        [Column("CIF")]
        [StringLength(50)]
        public string Cif { get; set; }
        [Column("REG_TO_COMPANY_CODE")]
        [StringLength(20)]
        public string RegToCompanyCode { get; set; }
        /// <summary>
        /// Nullable, so null means no reference is stored, which is distinct from a stored 0.
        /// </summary>
        [Column("REF_ID")]
        public long? RefId { get; set; }
        [Column("CUST_TYPE")]
        [StringLength(1)]
        public string CustType { get; set; }
        /// <summary>
        /// Required rejects a null name and, by default, an empty or whitespace-only one during
        /// validation, and StringLength caps it at 100 characters.
        /// </summary>
        [Column("CUST_NAME")]
        [StringLength(100)]
        [Required]
        public string CustName { get; set; }
        [Column("ORIGINAL_REF_OFFICE_ID")]
        public long? OriginalRefOfficeId { get; set; }
        [Column("NO_IJIN_USAHA")]
        [StringLength(100)]
        public string NoIjinUsaha { get; set; }
        [Column("SIUP_EXPIRED_DT")]
        public DateTime? SiupExpiredDt { get; set; }
        [Column("ADDR")]
        [StringLength(200)]
        public string Addr { get; set; }
        [Column("PHN_OFFICE")]
        [StringLength(20)]
        public string PhnOffice { get; set; }
        [Column("FAX_NO")]
        [StringLength(20)]
        public string FaxNumber { get; set; }
        [Column("NPWP")]
        [StringLength(50)]
        public string Npwp { get; set; }
        [Column("PHOTO")]
        [StringLength(100)]
        public string Photo { get; set; }
        /// <summary>
        /// These flags are non-nullable bools, so a new object starts with IsRemittance, IsBlocked
        /// and IsBankNote all false.
        /// </summary>
        [Column("IS_REMITTANCE")]
        public Boolean IsRemittance { get; set; }
        [Column("IS_BLOCKED")]
        public Boolean IsBlocked { get; set; }
        [Column("IS_BANK_NOTE")]
        public Boolean IsBankNote { get; set; }
        [Column("NOTE")]
        [StringLength(4000)]
        public string Note { get; set; }
        [Column("PIC_NAME")]
        [StringLength(100)]
        public string PicName { get; set; }
        [Column("BIDANG_USAHA")]
        [StringLength(30)]
        public string BidangUsaha { get; set; }

        [Column("NICKNAME")]
        [StringLength(100)]
        public string Nickname { get; set; }

        [Column("ID_NO")]
        [StringLength(50)]
        public string IdNo { get; set; }

        [Column("ID_EXPIRED_DT")]
        public DateTime? IdExpiredDt { get; set; }

        [Column("BIRTH_PLACE")]
        [StringLength(100)]
        public string BirthPlace { get; set; }

        [Column("BIRTH_DT")]
        public DateTime? BirthDt { get; set; }
        [Column("GENDER")]
        [StringLength(1)]
        public string Gender { get; set; }

        [Column("JOB_POSITION")]
        [StringLength(30)]
        public string JobPosition { get; set; }

        [Column("PHN_HOME")]
        [StringLength(20)]
        public string PhnHome{ get; set; }

        [Column("MOBILE_PHN_NO_1")]
        [StringLength(20)]
        public string MobilePhnNo1 { get; set; }

        [Column("EMAIL")]
        [StringLength(200)]
        public string Email { get; set; }

        /// <summary>
        /// Neither collection has an initializer, so each stays null until it is assigned, and
        /// callers iterating them must allow for that.
        /// </summary>
        public ICollection<CustAgentEmployee> CustAgentEmps { get; set; }
        public ICollection<CustAgentBankAcc> CustAgentBankAccs { get; set; }

        /// <summary>
        /// Non-nullable values, so a new object starts with both flags false and Credit_Limit_Value
        /// at 0.
        /// </summary>
        public Boolean IsCreditLimit { get; set; }
        public Decimal Credit_Limit_Value { get; set; }
        public Boolean IsKeyAccount { get; set; }

        /// <summary>
        /// ForeignKey names the RefCustLevel navigation below, pairing this nullable id with that
        /// object; a null id means no level is linked.
        /// </summary>
        [Column("REF_CUST_LEVEL_ID")]
        [ForeignKey("RefCustLevel")]
        public long? RefCustLevelId { get; set; }
        public virtual RefCustLevel RefCustLevel { get; set; }

        [Column("NOTE2")]
        [StringLength(4000)]
        public string Note2 { get; set; }
        /// <summary>
        /// JobID, IdTypeId and Nationality_Id may be null when nothing is recorded, while
        /// Country_Id is non-nullable and reads 0 if it is never set.
        /// </summary>
        public long? JobID { get; set; }

    
        public long? IdTypeId { get; set; }
        public long? Nationality_Id { get; set; }
        public long Country_Id { get; set; }
        [Column("MEGA_CUST_AGENT_ID")]
        public long? MegaCustAgentId { get; set; }
        /// <summary>
        /// Nullable, so it stays null until a value is assigned.
        /// </summary>
        [Column("LAST_UPDATE_TRX")]
        public DateTime? LastUpdateTrx { get; set; }
    }
} //end of namespace Dalrilin.CommBus.KYC.DomainModel
