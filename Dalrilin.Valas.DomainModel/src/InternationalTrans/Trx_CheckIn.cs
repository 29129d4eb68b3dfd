/*
 * Entity Framework header for a check-in, identified by a unique CheckIn_Number of up to 30
 * characters. It owns a collection of Trx_CheckIn_D currency lines and one Trx_CheckIn_Status
 * record. The task assignment, agent and carrier are referenced only by plain id and number
 * values.
 */
using Dalrilin.DomainModel;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Dalrilin.Valas.DomainModel.InternationalTrans
{
    public class Trx_CheckIn : BaseEntity
    {
        [DatabaseGenerated(DatabaseGeneratedOption.Identity)]
        public long Id { get; set; }
        [StringLength(30)]
        [Index(IsUnique = true)]
        [Required]
        public string CheckIn_Number { get; set; }
        /// <summary>
        /// These are plain values stored on the row, so Entity Framework creates no relationship
        /// for them and they do not follow later changes to the assignment.
        /// </summary>
        public long Ref_TaskAssignmentId { get; set; }
        public string TaskAssignment_Number { get; set; }
        [Required]        
        public DateTime Tgl_CheckIn { get; set; }
        public long Ref_Agent_Id { get; set; }
        public long Ref_Carrier_Id { get; set; }
        [Required]
        public long ReqBy_UserId { get; set; }
        [Required]
        public long ReqBy_RoleId { get; set; }
        [Required]
        public long ReqBy_OfficeId { get; set; }
        public string Note { get; set; }
        public virtual ICollection<Trx_CheckIn_D> TrxCheckInDetails { get; set; }
        public virtual Trx_CheckIn_Status TrxCheckIn_Status { get; set; }
        [StringLength(10)]
        public string CompanyName { get; set; }
    }
}
