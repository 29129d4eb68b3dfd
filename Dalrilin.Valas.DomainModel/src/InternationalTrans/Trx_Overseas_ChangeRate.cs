/*
 * Entity Framework row storing IDRRates for one Trx_Overseas_D line, with the requesting office,
 * user and role copied in, request and transaction dates, and the agent and country as plain ids.
 */
using Dalrilin.DomainModel;
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Dalrilin.Valas.DomainModel.InternationalTrans
{
    public class Trx_Overseas_ChangeRate : BaseEntity
    {
        [DatabaseGenerated(DatabaseGeneratedOption.Identity)]
        public long Id { get; set; }
        public decimal IDRRates { get; set; }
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
        /// Both dates are non-nullable, so unset ones hold DateTime.MinValue.
        /// </summary>
        public DateTime Req_Date { get; set; }
        public DateTime Trx_Date { get; set; }
        public long AgentId { get; set; }
        public long CountryId { get; set; }
        /// <summary>
        /// This navigation is the only link to the line; the class has no matching id property of
        /// its own.
        /// </summary>
        public virtual Trx_Overseas_D TrxOverseasDetail { get; set; }
    }
}
