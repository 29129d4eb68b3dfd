/*
 * Maps the CUST_LOG table, where each row records a customer's personal, company or walked-in
 * details together with an Action and a log type. CustId is an ordinary column and Id is the key,
 * so one customer can own many log rows. Properties with a Column attribute map to that named
 * column. Those without one fall back to the framework's convention of a column named after the
 * property. The class also carries two child collections and an optional link to RefCustLevel, and
 * it exposes shared single-letter customer type codes.
 */
using Dalrilin.DomainModel;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Dalrilin.CommBus.KYC.DomainModel
{
    [Table("CUST_LOG")]
    public class CustLog : BaseEntity
    {
        /// <summary>
        /// These one-character codes fit the StringLength(1) limit on CustType, so a longer type
        /// code would be rejected by the length check.
        /// </summary>
        public const string CUST_TYPE_PERSONAL = "P";
        public const string CUST_TYPE_COMPANY = "C";
        public const string CUST_TYPE_WALKEDIN = "W";

        /// <summary>
        /// Surrogate identity key generated by the database; with no Column attribute it maps to a
        /// column named Id.
        /// </summary>
        [Key]
        [DatabaseGenerated(DatabaseGeneratedOption.Identity)]
        public long Id { get; set; }
        /// <summary>
        /// Not a key and not unique here, so repeated actions on the same customer add new rows
        /// instead of overwriting one.
        /// </summary>
        [Column("CUST_ID")]
        public long CustId { get; set; }

        [Column("CUST_TYPE_LOG")]
        [StringLength(50)]
        public string CustTypeLog { get; set; }

        [Column("ACTION")]
        [StringLength(50)]
        public string Action { get; set; }

        #region [1 To 1 Company Prop]
        [Column("REG_TO_COMPANY_CODE")]
        [StringLength(20)]
        public string RegToCompanyCode { get; set; }
        #endregion

        #region [1 To 1 RefId Mapping]
        [Column("REF_ID")]
        public long? RefId { get; set; }
        #endregion

        #region Personal/Company/Walked In Prop

        [Column("CUST_TYPE")]
        [StringLength(1)]
        public string CustType { get; set; }

        /// <summary>
        /// Required makes this column non-nullable in the mapping, unlike the other text fields in
        /// this class, which may be left null.
        /// </summary>
        [StringLength(100)]
        [Column("CUST_NAME")]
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

        [Column("NOTE")]
        [StringLength(4000)]
        public string Note { get; set; }

        [Column("PIC_NAME")]
        [StringLength(100)]
        public string PicName { get; set; }

        [Column("BIDANG_USAHA")]
        [StringLength(30)]
        public string BidangUsaha { get; set; }

        [Column("BUSINESS_TYPE")]
        public long? BusinessType { get; set; }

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
        public string PhnHome { get; set; }

        [Column("MOBILE_PHN_NO_1")]
        [StringLength(20)]
        public string MobilePhnNo1 { get; set; }

        [Column("EMAIL")]
        [StringLength(200)]
        public string Email { get; set; }

        /// <summary>
        /// The properties from here through Credit_Limit_Value and IsKeyAccount have no Column
        /// attribute, so their column names are the property names themselves, underscores
        /// included. Credit_Limit_Value is a non-nullable decimal that reads 0 when no limit is
        /// set.
        /// </summary>
        public bool IsCreditLimit { get; set; }
        public decimal Credit_Limit_Value { get; set; }

        public bool IsKeyAccount { get; set; }

        [Column("NOTE2")]
        [StringLength(4000)]
        public string Note2 { get; set; }

        [Column("IS_REMITTANCE")]
        public bool IsRemittance { get; set; }

        [Column("IS_BLOCKED")]
        public bool IsBlocked { get; set; }

        [Column("IS_BANK_NOTE")]
        public bool IsBankNote { get; set; }
        #endregion


        #region navigation
        /// <summary>
        /// These collections are not virtual, so they cannot be lazy-loaded and stay null unless
        /// they are loaded explicitly or assigned.
        /// </summary>
        public ICollection<CustEmp> CustEmps { get; set; }
        public ICollection<CustBankAcc> CustBankAccs { get; set; }
        #endregion

        #region New on 23/09/2015 (RefCustLevelId)

        /// <summary>
        /// ForeignKey names the RefCustLevel navigation below, tying this column to it. Because the
        /// id is nullable, a log row may exist with no customer level.
        /// </summary>
        [ForeignKey("RefCustLevel")]
        [Column("REF_CUST_LEVEL_ID")]
        public long? RefCustLevelId { get; set; }
        /// <summary>
        /// Declared virtual so the framework can lazy-load the level when proxy-based lazy loading
        /// is enabled.
        /// </summary>
        public virtual RefCustLevel RefCustLevel { get; set; }
        #endregion

        #region New For Verified
        public long? JobID { get; set; }

        public long? IdTypeId { get; set; }

        public long? Nationality_Id { get; set; }

        public bool IsVerified { get; set; }

        /// <summary>
        /// A non-nullable long, so an unverified row reads 0 here, while VerifiedDt stays null
        /// until it is set.
        /// </summary>
        public long VerifiedBy { get; set; }

        public DateTime? VerifiedDt { get; set; }

        [StringLength(3)]
        public string Kewarnegaraan_Cust { get; set; }

        [StringLength(20)]
        public string PassportNo { get; set; }

        [Column("OTHER_PHONE_1")]
        [StringLength(20)]
        public string OtherPhone1 { get; set; }

        [Column("OTHER_PHONE_2")]
        [StringLength(20)]
        public string OtherPhone2 { get; set; }

        [Column("OTHER_PHONE_3")]
        [StringLength(20)]
        public string OtherPhone3 { get; set; }

        [Column("OTHER_PHONE_4")]
        [StringLength(20)]
        public string OtherPhone4 { get; set; }

        [Column("OTHER_PHONE_5")]
        [StringLength(20)]
        public string OtherPhone5 { get; set; }

        [Column("WA_DEAL_NUMBER")]
        [StringLength(20)]
        public string WADealNumber { get; set; }

        [Column("WA_PREPARED_NUMBER")]
        [StringLength(20)]
        public string WAPreparedNumber { get; set; }

        [Column("WA_CLOSED_NUMBER")]
        [StringLength(20)]
        public string WAClosedNumber { get; set; }

        [Column("IS_USING_ADS")]
        public bool IsUsingAds { get; set; }

        [Column("IS_NOT_COMPLETED")]
        public bool IsNotCompleted { get; set; }

        [Column("IS_VERIFIED_TRANS")]
        public bool IsVerifiedTrans { get; set; }

        /// <summary>
        /// Follows the same pattern as VerifiedBy: 0 until it is set, while VerifiedTransDt below
        /// is nullable and holds null.
        /// </summary>
        public long VerifiedTransBy { get; set; }

        public DateTime? VerifiedTransDt { get; set; }

        [Column("OTHER_OCCUPATION")]
        [StringLength(75)]
        public string OtherOccupation { get; set; }

        [Column("MEGA_CUST_ID")]
        public long? MegaCustId { get; set; }

        

        /// <summary>
        /// A plain bool flag stored in the DTTOT column; nothing in this class links it to a
        /// CustDTTOT row.
        /// </summary>
        [Column("DTTOT")]
        public bool Dttot { get; set; }

        [Column("LAST_UPDATE_TRX")]
        public DateTime? LastUpdateTrx { get; set; }

        [Column("IS_REPORTED")]
        public bool IsReported { get; set; }

        [Column("PEP")]
        public bool Pep { get; set; }

        [Column("CURR_CODE")]
        [StringLength(8)]
        public string CurrCode { get; set; }

        /// <summary>
        /// TrxRate and Qty are non-nullable decimals, so a row saved without a transaction stores 0
        /// for both. CurrCode, by contrast, stays null.
        /// </summary>
        [Column("TRX_RATE")]
        public decimal TrxRate { get; set; }

        [Column("QTY")]
        public decimal Qty { get; set; }
        #endregion
    }
}
