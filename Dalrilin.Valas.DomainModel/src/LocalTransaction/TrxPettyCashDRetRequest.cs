/*
 * Detail line for a petty-cash return request under a header. It records requester, office, COA,
 * amount and notes, and tracks four approval steps, each with a flag and the name of the approver.
 */
using Dalrilin.DomainModel;
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Dalrilin.Valas.DomainModel.LocalTransaction
{
    public class TrxPettyCashDRetRequest : BaseEntity
    {
        [DatabaseGenerated(DatabaseGeneratedOption.Identity)]
        public long Id { get; set; }
        public long TrxPettyCashHId { get; set; }
        public DateTime TRX_DATE { get; set; }
        public long RequestId { get; set; }
        [StringLength(50)]
        public string RequestName { get; set; }
        public string Office { get; set; }
        [StringLength(25)]
        public string COA { get; set; }
        public decimal Amount { get; set; }
        public string Notes { get; set; }
        /// <summary>
        /// The four flags are independent; nothing in this class forces step 1 to be set before
        /// step 2.
        /// </summary>
        public bool is_approve_1 { get; set; }
        public bool is_approve_2 { get; set; }
        public bool is_approve_3 { get; set; }
        public bool is_approve_4 { get; set; }
        [StringLength(50)]
        public string Approve1By { get; set; }
        [StringLength(50)]
        public string Approve2By { get; set; }
        [StringLength(50)]
        public string Approve3By { get; set; }
        [StringLength(50)]
        public string Approve4By { get; set; }

        /// <summary>
        /// Status is kept apart from the four approval flags and is not derived from them here.
        /// </summary>
        public int Status { get; set; }

    }
}
