/*
 * Entity Framework row for one country on a task assignment, kept in its
 * TrxInternationalTaskAssignmentCountries collection, with a required country id, copies of the
 * code and name, and boarding and landing flags each beside an optional time.
 */
using Dalrilin.DomainModel;
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Dalrilin.Valas.DomainModel.InternationalTrans
{
    public class Trx_International_TaskAssignment_Countries : BaseEntity
    {
        [DatabaseGenerated(DatabaseGeneratedOption.Identity)]
        public long Id { get; set; }
        [Required]
        public long Ref_CountryId { get; set; }
        [MaxLength(10)]
        public string Country_Code { get; set; }
        [MaxLength(100)]
        public string Country_Name { get; set; }
        /// <summary>
        /// Each flag and its nullable time are set independently; nothing here keeps them in step.
        /// </summary>
        public bool HasBoarding { get; set; }
        public DateTime? BoardingDT { get; set; }
        public bool HasLanding { get; set; }
        public DateTime? LandingDT { get; set; }
        public virtual Trx_International_TaskAssignment TrxInternationalTaskAssignment { get; set; }

        [StringLength(10)]
        public string CompanyName { get; set; }
    }
}
