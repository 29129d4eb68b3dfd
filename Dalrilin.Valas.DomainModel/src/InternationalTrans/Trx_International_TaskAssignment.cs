/*
 * Entity Framework header of an international task assignment, keyed by an identity Id and a
 * unique TaskAssignment_Number of up to 30 characters. It owns collections of currency lines,
 * country rows and route rows plus one status record, each pointing back through its own
 * TrxInternationalTaskAssignment navigation. The carrier and agent appear only as plain ids.
 */
using Dalrilin.DomainModel;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Dalrilin.Valas.DomainModel.InternationalTrans
{
    public class Trx_International_TaskAssignment  : BaseEntity
    {
        [DatabaseGenerated(DatabaseGeneratedOption.Identity)]
        public long Id { get; set; }
        [MaxLength(30)]
        [Index(IsUnique = true)]
        [Required]
        public string TaskAssignment_Number { get; set; }
        /// <summary>
        /// The three dates are non-nullable, so an unset one holds DateTime.MinValue rather than
        /// null, and Required does not catch it.
        /// </summary>
        [Required]
        public DateTime Tgl_TaskAssignment { get; set; }
        [Required]
        public DateTime Tgl_Berangkat { get; set; }
        [Required]        
        public DateTime Tgl_Kembali { get; set; }
        [Required]       
        public long Carrier_Id { get; set; }
        public long Agent_Id { get; set; }
        [Required]
        public long ReqBy_UserId { get; set; }
        [Required]
        public long ReqBy_RoleId { get; set; }
        [Required]
        public long ReqBy_OfficeId { get; set; }
        public string Note { get; set; }
        public bool HasCarrierCheckIn { get; set; }
        public virtual ICollection<Trx_International_TaskAssignment_D> TrxInternationalTaskAssignmentDs { get; set; }
        public virtual Trx_International_TaskAssignment_Status TrxInternationalTaskAssignmentStatus { get; set; }
        public virtual ICollection<Trx_International_TaskAssignment_Countries> TrxInternationalTaskAssignmentCountries { get; set; }
        public virtual ICollection<TaskAssignment_RutePenerbangan> TaskAssignment_RouteFlights { get; set; }
        [StringLength(10)]
        public string CompanyName { get; set; }
    }
}
