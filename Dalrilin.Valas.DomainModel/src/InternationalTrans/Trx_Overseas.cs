/*
 * Entity Framework header of an overseas transaction, keyed by an identity Id and a unique
 * TrxOverseas_No of up to 30 characters. It copies the requesting office, user and role, the agent
 * and the country as both ids and names. It owns a collection of Trx_Overseas_D lines and one
 * Trx_Overseas_Status record.
 */
using Dalrilin.DomainModel;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Dalrilin.Valas.DomainModel.InternationalTrans
{
    public class Trx_Overseas : BaseEntity
    {
        [DatabaseGenerated(DatabaseGeneratedOption.Identity)]
        public long Id { get; set; }
        [StringLength(30)]
        [Index(IsUnique = true)]
        [Required]
        public string TrxOverseas_No { get; set; }
        [Required]
        public long Req_OfficeId { get; set; }
        [StringLength(20)]
        [Required]
        public string Req_OfficeCode { get; set; }
        [Required]
        public long Req_UserId { get; set; }
        [StringLength(60)]
        [Required]
        public string Req_UserName { get; set; }
        [Required]
        public long Req_RoleId { get; set; }
        [StringLength(60)]
        [Required]
        public string Req_RoleName { get; set; }
        /// <summary>
        /// Not nullable and not required, so an unset value is DateTime.MinValue.
        /// </summary>
        public DateTime Req_Date { get; set; }
        [Required]
        public long Agent_Id { get; set; }
        [StringLength(60)]
        [Required]
        public string Agent_Name { get; set; }
        [Required]
        public long Country_Id { get; set; }
        [StringLength(10)]
        [Required]
        public string Country_Code { get; set; }
        [StringLength(100)]
        public string Country_Name { get; set; }
        /// <summary>
        /// Kept as an unbounded string, so this class checks no date format.
        /// </summary>
        public string Agent_Date_DDMMYYYY { get; set; }
        [StringLength(10)]
        public string CompanyName { get; set; }
        public virtual ICollection<Trx_Overseas_D> TrxOverseasDetails { get; set; }
        public virtual Trx_Overseas_Status TrxOverseas_Status { get; set; }
    }
}
