/*
 * Maps an employee row: number, name, join date, address, three phone slots, fax, two mobiles and
 * two emails, an active flag, a ticketing flag, an optional job title and the offices the employee
 * is placed at. No member carries [Key]; Entity Framework's naming convention takes RefEmpId,
 * which the database assigns. RefUser links a sign-in account to an employee through this id.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Dalrilin.DomainModel.Organization;

namespace Dalrilin.DomainModel.User_Management
{
    /// <summary>
    /// An employee; placed at one or more offices through REF_EMP_LOC (mapped in AMContext).
    /// </summary>
    [Table("REF_EMP")]
    public class RefEmp : BaseEntity
    {
        [Column("REF_EMP_ID")]
        [DatabaseGenerated(DatabaseGeneratedOption.Identity)]
        public long RefEmpId { get; set; }

        /// <summary>
        /// Both EmpNo and EmpName are required; validation rejects null or empty values before
        /// saving.
        /// </summary>
        [Required]
        [Column("EMP_NO")]
        [StringLength(20)]
        public string EmpNo { get; set; }

        [Required]
        [Column("EMP_NAME")]
        [StringLength(100)]
        public string EmpName { get; set; }

        /// <summary>
        /// A non-nullable DateTime, so the column always gets a value; one never set is
        /// DateTime.MinValue.
        /// </summary>
        [Column("JOIN_DT")]
        public DateTime JoinDt { get; set; }

        [Column("ADDR")]
        [StringLength(200)]
        public string Addr { get; set; }

        /// <summary>
        /// Phone slots 1 to 3 each have an area code of up to 5 characters and a number of up to
        /// 20; unlike Company, there is no extension part.
        /// </summary>
        [Column("PHN_AREA_1")]
        [StringLength(5)]
        public string PhnArea1 { get; set; }

        [Column("PHN_1")]
        [StringLength(20)]
        public string Phn1 { get; set; }

        [Column("PHN_AREA_2")]
        [StringLength(5)]
        public string PhnArea2 { get; set; }

        [Column("PHN_2")]
        [StringLength(20)]
        public string Phn2 { get; set; }

        [Column("PHN_AREA_3")]
        [StringLength(5)]
        public string PhnArea3 { get; set; }

        [Column("PHN_3")]
        [StringLength(20)]
        public string Phn3 { get; set; }

        [Column("FAX_AREA")]
        [StringLength(5)]
        public string FaxArea { get; set; }

        [Column("FAX")]
        [StringLength(20)]
        public string Fax { get; set; }

        /// <summary>
        /// Mobiles and emails come in two slots each, and the mobiles have no area part.
        /// </summary>
        [Column("MOBILE_PHN_1")]
        [StringLength(20)]
        public string MobilePhn1 { get; set; }

        [Column("MOBILE_PHN_2")]
        [StringLength(20)]
        public string MobilePhn2 { get; set; }

        [Column("EMAIL_1")]
        [StringLength(100)]
        public string Email1 { get; set; }

        [Column("EMAIL_2")]
        [StringLength(100)]
        public string Email2 { get; set; }

        /// <summary>
        /// "1" active, "0" inactive.
        /// </summary>
        [Column("IS_ACTIVE")]
        [StringLength(1)]
        public string IsActive { get; set; }

        /// <summary>
        /// Set for employees who handle ticketing; null counts as not.
        /// </summary>
        [Column("IS_TICKET")]
        public bool? IsTicket { get; set; }

        /// <summary>
        /// Nullable, so an employee may have no job title; the navigation below then stays null.
        /// </summary>
        [Column("REF_JOB_TITLE_ID")]
        public long? RefJobTitleId { get; set; }

        [ForeignKey("RefJobTitleId")]
        public virtual RefJobTitle RefJobTitle { get; set; }

        /// <summary>
        /// The other side is RefOffice.RefEmps; neither class holds a key column for this link.
        /// </summary>
        public virtual ICollection<RefOffice> RefOffices { get; set; }
    }
}
