/*
 * Entity Framework row recording one execution against a Trx_Overseas_BC entry, reached from that
 * entry's Trx_BC_Executions collection and pointing back through the Trx_Overseas_BC navigation.
 * It carries the quantity and fee amounts, the beneficiary, bank and partner details, the
 * requesting office, user and role, and approval and void markers.
 */
using Dalrilin.DomainModel;
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Dalrilin.Valas.DomainModel.InternationalTrans
{
    public class Trx_BC_Execution : BaseEntity
    {
        [DatabaseGenerated(DatabaseGeneratedOption.Identity)]
        public long Id { get; set; }
        /// <summary>
        /// Capped at 36 characters and backed by a unique index, so saving a second row with the
        /// same number fails at the database.
        /// </summary>
        [StringLength(36)]
        [Index(IsUnique = true)]
        [Required]
        public string Exec_Trans_No { get; set; }
        public decimal Exec_QTY { get; set; }
        public decimal Exec_FEE_Valas { get; set; }
        public decimal Exec_FEE { get; set; }
        [StringLength(50)]
        public string BenfAcc { get; set; }
        [StringLength(50)]
        public string AccName { get; set; }
        public long CountryId { get; set; }
        [StringLength(50)]
        public string CountryName { get; set; }
        [StringLength(50)]
        public string BankName { get; set; }
        public int PartnerType { get; set; }
        public long PartnerId { get; set; }
        [StringLength(50)]
        public string PartnerName { get; set; }
        [StringLength(500)]
        public string Note { get; set; }
        public bool Has_Confirm { get; set; }
        /// <summary>
        /// Required has no effect on long properties: an unset id stays 0 and still passes
        /// validation, while on the string fields below it rejects null, empty or blank values.
        /// </summary>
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
        [StringLength(30)]
        public string PaymentNo { get; set; }
        /// <summary>
        /// TransBCNo has no length attribute, so it maps to an unbounded text column, unlike
        /// PaymentNo.
        /// </summary>
        public string TransBCNo { get; set; }
        public long ApprovedBy { get; set; }
        public DateTime? ApprovedDate { get; set; }
        [StringLength(20)]
        public string ApproveRole { get; set; }
        public int IsVoid { get; set; }
        public long VoidBy { get; set; }
        public virtual Trx_Overseas_BC Trx_Overseas_BC { get; set; }
    }
}
