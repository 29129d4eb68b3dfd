/*
 * Maps table TRX_PAYMENT_RECEIVE_ANONIM for Entity Framework. Apart from the identity key and
 * IsVoid, every column is nullable, so a row can be inserted with only its key generated.
 */
using Dalrilin.DomainModel;
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Dalrilin.Valas.DomainModel.LocalTransaction
{
    [Table("TRX_PAYMENT_RECEIVE_ANONIM")]
    public class TrxPaymentReceiveAnonim : BaseEntity
    {
        [DatabaseGenerated(DatabaseGeneratedOption.Identity)]
        [Column("TRX_PAYMENT_RECEIVE_ANONIM_ID")]
        public long TrxPaymentReceiveAnonimId { get; set; }

        [Column("PR_ID")]
        public long? PR_ID { get; set; }

        [Column("PR_CODE")]
        [StringLength(50)]
        public string PR_CODE { get; set; }

        [Column("REMAINING_UNMOVE_AMOUNT")]
        public decimal? RemainingUnmoveAmount { get; set; }

        /// <summary>
        /// IsHalfMoved and IsFullMoved are nullable longs rather than bools, so each can be NULL, 0
        /// or any other number.
        /// </summary>
        [Column("IS_HALF_MOVED")]
        public long? IsHalfMoved { get; set; }

        [Column("IS_FULL_MOVED")]
        public long? IsFullMoved { get; set; }

        [Column("MOVED_USER_ID")]
        public long? MovedUserId { get; set; }

        [Column("MOVED_DT")]
        public DateTime? MovedDt { get; set; }

        [Column("CUST_ID_CLAIMED")]
        public long? CustIdClaimed { get; set; }

        /// <summary>
        /// IsVoid is an int here, while TrxLocalHStatus stores its IS_VOID as a bool.
        /// </summary>
        [Column("IS_VOID")]
        public int IsVoid { get; set; }


        [Column("NOTE")]
        [StringLength(4000)]
        public string Note { get; set; }
    }
}
