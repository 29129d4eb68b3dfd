/*
 * Standalone Entity Framework row for a cash drawer request in IDR: the requested and approved
 * amounts, requester and approver, office code, integer status and type fields, and four ids
 * prefixed Ref_ACC_.
 */
using Dalrilin.DomainModel;
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Dalrilin.Valas.DomainModel.LocalTransaction
{
    public class TrxCashDrawer : BaseEntity
    {
        [DatabaseGenerated(DatabaseGeneratedOption.Identity)]
        public long Id { get; set; }
        [StringLength(25)]
        public string Req_No { get; set; }
        public DateTime ReqDt { get; set; }
        public decimal AmountIDR { get; set; }
        public long Approve_UserId { get; set; }
        public string Approve_UserName { get; set; }
        /// <summary>
        /// ApprovalStatus, ReqStatus and IsApproved are separate ints, and nothing in this class
        /// keeps them consistent.
        /// </summary>
        public int ApprovalStatus { get; set; }
        public decimal Approve_AmountIDR { get; set; }
        public int ReqStatus { get; set; }
        public int IsApproved { get; set; }
        public long Cashier_OpenBy { get; set; }
        /// <summary>
        /// Column attributes store these two properties under OFFICE_CODE and REQ_BY_USERNAME,
        /// limited to 10 and 20 characters.
        /// </summary>
        [StringLength(10)]
        [Column("OFFICE_CODE")]
        public string OfficeCode { get; set; }
        [Column("REQ_BY_USERNAME")]
        [StringLength(20)]
        public string ReqByUsername { get; set; }
        public long ReqByUserId { get; set; }
        public int TrxType { get; set; }
        public long Ref_ACC_TellerHPIDR { get; set; }
        public long Ref_ACC_CashierHPIDR { get; set; }
        public long Ref_ACC_TellerBNIDR { get; set; }
        public long Ref_ACC_CashierBNIDR { get; set; }
        public string Note { get; set; }
    }
}
