/*
 * Entity Framework status record attached to one task assignment through
 * TrxInternationalTaskAssignmentStatus, storing who opened and closed it and when, an optional
 * PrintDate and an integer Status.
 */
using Dalrilin.DomainModel;
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Dalrilin.Valas.DomainModel.InternationalTrans
{
    public class Trx_International_TaskAssignment_Status : BaseEntity
    {
        /// <summary>
        /// Unlike the assignment itself, Id carries no DatabaseGenerated attribute in this class.
        /// </summary>
        public long Id { get; set; }
        public long OpenBy_UserId { get; set; }
        public long OpenBy_OfficeId { get; set; }
        public long OpenBy_RoleId { get; set; }
        public DateTime? OpenDate { get; set; }
        /// <summary>
        /// Close-side ids are int while open-side ids are long.
        /// </summary>
        public int CloseBy_UserId { get; set; }
        public int CloseBy_OfficeId { get; set; }
        public int CloseBy_RoleId { get; set; }
        public DateTime? CloseDate { get; set; }
        public DateTime? PrintDate { get; set; }
        public int Status { get; set; }
        [StringLength(10)]
        public string CompanyName { get; set; }
        public virtual Trx_International_TaskAssignment TrxInternationalTaskAssignment { get; set; }
        
    }
}
