/*
 * Maps the company profile row: a required code, full and short names, an address, three phone
 * slots, a fax and one contact person. No member carries [Key], so Entity Framework's naming
 * convention picks CompanyId as the key because it is the class name plus "Id". Every property is
 * a plain string or id, so the entity holds no navigation to other tables.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Dalrilin.DomainModel.Organization
{
    /// <summary>
    /// The company profile; the seed looks a company up by CompanyCode.
    /// </summary>
    [Table("COMPANY")]
    public class Company : BaseEntity
    {
        /// <summary>
        /// The database assigns this id on insert, so any value set on a new Company is not what
        /// ends up stored.
        /// </summary>
        [Column("COMPANY_ID")]
        [DatabaseGenerated(DatabaseGeneratedOption.Identity)]
        public long CompanyId { get; set; }

        /// <summary>
        /// Required and at most 20 characters; validation rejects a null or empty code before
        /// saving.
        /// </summary>
        [Required]
        [Column("COMPANY_CODE")]
        [StringLength(20)]
        public string CompanyCode { get; set; }

        [Column("FULL_NAME")]
        [StringLength(100)]
        public string FullName { get; set; }

        [Column("SHORT_NAME")]
        [StringLength(50)]
        public string ShortName { get; set; }

        [Column("ADDR")]
        [StringLength(200)]
        public string Addr { get; set; }

        /// <summary>
        /// Each of the three phone slots is split into an area code of up to 5 characters, a number
        /// of up to 20 and an extension of up to 10, all stored as text.
        /// </summary>
        [Column("PHN_AREA_1")]
        [StringLength(5)]
        public string PhnArea1 { get; set; }

        [Column("PHN_1")]
        [StringLength(20)]
        public string Phn1 { get; set; }

        [Column("PHN_EXT_1")]
        [StringLength(10)]
        public string PhnExt1 { get; set; }

        [Column("PHN_AREA_2")]
        [StringLength(5)]
        public string PhnArea2 { get; set; }

        [Column("PHN_2")]
        [StringLength(20)]
        public string Phn2 { get; set; }

        [Column("PHN_EXT_2")]
        [StringLength(10)]
        public string PhnExt2 { get; set; }

        [Column("PHN_AREA_3")]
        [StringLength(5)]
        public string PhnArea3 { get; set; }

        [Column("PHN_3")]
        [StringLength(20)]
        public string Phn3 { get; set; }

        [Column("PHN_EXT_3")]
        [StringLength(10)]
        public string PhnExt3 { get; set; }

        /// <summary>
        /// The fax has an area and a number but no extension column.
        /// </summary>
        [Column("FAX_AREA")]
        [StringLength(5)]
        public string FaxArea { get; set; }

        [Column("FAX")]
        [StringLength(20)]
        public string Fax { get; set; }

        /// <summary>
        /// The contact person's job title below is free text of up to 50 characters, not a link to
        /// RefJobTitle, and the person has one email and two mobiles.
        /// </summary>
        [Column("CNTCT_PERSON_NAME")]
        [StringLength(100)]
        public string CntctPersonName { get; set; }

        [Column("CNTCT_PERSON_JOB_TITLE")]
        [StringLength(50)]
        public string CntctPersonJobTitle { get; set; }

        [Column("CNTCT_PERSON_EMAIL")]
        [StringLength(100)]
        public string CntctPersonEmail { get; set; }

        [Column("CNTCT_PERSON_MOBILE_PHN_1")]
        [StringLength(20)]
        public string CntctPersonMobilePhn1 { get; set; }

        [Column("CNTCT_PERSON_MOBILE_PHN_2")]
        [StringLength(20)]
        public string CntctPersonMobilePhn2 { get; set; }
    }
}
