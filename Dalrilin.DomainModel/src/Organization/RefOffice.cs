using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Dalrilin.DomainModel.User_Management;

namespace Dalrilin.DomainModel.Organization
{
    /// <summary>
    /// An office (head office or branch) of an organization unit. The seed writes offices without
    /// audit values, so this entity carries none.
    /// </summary>
    [Table("REF_OFFICE")]
    public class RefOffice
    {
        [Column("REF_OFFICE_ID")]
        [DatabaseGenerated(DatabaseGeneratedOption.Identity)]
        public long RefOfficeId { get; set; }

        [Column("REF_ORG_ID")]
        public long RefOrgId { get; set; }

        [ForeignKey("RefOrgId")]
        public virtual RefOrg RefOrg { get; set; }

        [Required]
        [Column("OFFICE_CODE")]
        [StringLength(20)]
        public string OfficeCode { get; set; }

        [Column("OFFICE_SHORT_NAME")]
        [StringLength(50)]
        public string OfficeShortName { get; set; }

        [Column("OFFICE_NAME")]
        [StringLength(100)]
        public string OfficeName { get; set; }

        [Column("OFFICE_ADDR")]
        [StringLength(200)]
        public string OfficeAddr { get; set; }

        [Column("PHN_AREA_1")]
        [StringLength(5)]
        public string PhnArea1 { get; set; }

        [Column("PHN_1")]
        [StringLength(20)]
        public string Phn1 { get; set; }

        [Column("FAX_AREA")]
        [StringLength(5)]
        public string FaxArea { get; set; }

        [Column("FAX")]
        [StringLength(20)]
        public string Fax { get; set; }

        [Column("CNTCT_PERSON_NAME")]
        [StringLength(100)]
        public string CntctPersonName { get; set; }

        [Column("CNTCT_PERSON_JOB_TITLE")]
        [StringLength(50)]
        public string CntctPersonJobTitle { get; set; }

        [Column("CNTCT_PERSON_EMAIL")]
        [StringLength(100)]
        public string CntctPersonEmail { get; set; }

        /// <summary>
        /// "1" active, "0" inactive.
        /// </summary>
        [Column("IS_ACTIVE")]
        [StringLength(1)]
        public string IsActive { get; set; }

        /// <summary>
        /// "1" when the office is closed, "0" when open.
        /// </summary>
        [Column("IS_OFFICE_CLOSE")]
        [StringLength(1)]
        public string IsOfficeClose { get; set; }

        /// <summary>
        /// Employees placed at this office, through REF_EMP_LOC (mapped in AMContext).
        /// </summary>
        public virtual ICollection<RefEmp> RefEmps { get; set; }
    }
}
