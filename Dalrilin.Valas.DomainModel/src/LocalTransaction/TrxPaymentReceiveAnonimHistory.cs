/*
 * Maps table TRX_PAYMENT_RECEIVE_ANONIM_HISTORY, a log row for an anonymous payment-received
 * record. It can link to a PR by id and code or to a misc adjustment by id and code. It can also
 * record the claimed amount and customer, and who moved the record and when. Every column except
 * the generated key is nullable, so a row can hold any subset of these links.
 */
using Dalrilin.DomainModel;
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Dalrilin.Valas.DomainModel.LocalTransaction
{
    [Table("TRX_PAYMENT_RECEIVE_ANONIM_HISTORY")]
    public class TrxPaymentReceiveAnonimHistory : BaseEntity
    {
        [Column("TRX_PAYMENT_RECEIVE_ANONIM_HISTORY_ID")]
        [DatabaseGenerated(DatabaseGeneratedOption.Identity)]
        public long TrxPaymentReceiveAnonimHistoryId { get; set; }

        [Column("TRX_PAYMENT_RECEIVE_ANONIM_ID")]
        public long? TrxPaymentReceiveAnonimId { get; set; }

        [Column("PR_ID")]
        public long? PR_ID { get; set; }

        [Column("PR_CODE")]
        [StringLength(50)]
        public string PR_CODE { get; set; }

        /// <summary>
        /// Nullable, so a row without a claim stores null rather than zero.
        /// </summary>
        [Column("KLAIMED_AMOUNT")]
        public decimal? KlaimedAmount { get; set; }

        [Column("MIST_ADJUST_ID")]
        public long? MistAdjustId { get; set; }

        [Column("MIST_ADJUST_CODE")]
        public string MistAdjustCode { get; set; }

        /// <summary>
        /// The mover's user id and the move time are separate nullable columns; nothing here
        /// requires both to be set together.
        /// </summary>
        [Column("MOVED_USER_ID")]
        public long? MovedUserId { get; set; }

        [Column("MOVED_DT")]
        public DateTime? MovedDt { get; set; }

        [Column("CUST_ID_CLAIMED")]
        public long? CustIdClaimed { get; set; }
    }
}
