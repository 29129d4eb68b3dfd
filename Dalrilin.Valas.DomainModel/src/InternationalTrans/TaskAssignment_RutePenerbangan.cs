/*
 * Entity Framework row for one country stop in a task assignment's TaskAssignment_RouteFlights
 * collection, with the same country, boarding and landing fields as the assignment's country rows
 * plus IsStartCountry and CarrierId.
 */
using Dalrilin.DomainModel;
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Dalrilin.Valas.DomainModel.InternationalTrans
{
    public class TaskAssignment_RutePenerbangan : BaseEntity
    {
        [DatabaseGenerated(DatabaseGeneratedOption.Identity)]
        public long Id { get; set; }
        public virtual Trx_International_TaskAssignment TrxInternationalTaskAssignment { get; set; }
        [Required]
        public long Ref_CountryId { get; set; }
        [MaxLength(10)]
        public string Country_Code { get; set; }
        [MaxLength(100)]
        public string Country_Name { get; set; }
        public bool HasBoarding { get; set; }
        /// <summary>
        /// BoardingDT is nullable, so HasBoarding can be set while no time is stored.
        /// </summary>
        public DateTime? BoardingDT { get; set; }
        public bool HasLanding { get; set; }
        public DateTime? LandingDT { get; set; }
        public bool IsStartCountry { get; set; }
        public long CarrierId { get; set; }
    }
}
