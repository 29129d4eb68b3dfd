/*
 * Maps table TRX_PAYMENT_RECEIVE_D for Entity Framework. Its detail rows belong to a
 * TrxPaymentReceiveH, linked by TrxPaymentReceiveHId and the TrxPaymentReceiveH navigation. Each
 * row holds a payment date, an amount, and account details for both ACC_NO and ACC_NO_TO.
 */
using Dalrilin.DomainModel;
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity;


namespace Dalrilin.Valas.DomainModel.LocalTransaction
{
    [Table("TRX_PAYMENT_RECEIVE_D")]
    public class TrxPaymentReceiveD : BaseEntity
    {
        [DatabaseGenerated(DatabaseGeneratedOption.Identity)]
        [Column("TRX_PAYMENT_RECEIVE_D_ID")]
        public long TrxPaymentReceiveDId { get; set; }

        [Column("TRX_PAYMENT_RECEIVE_H_ID")]
        public long TrxPaymentReceiveHId { get; set; }

        [Column("PAYMENT_DT")]
        public DateTime PaymentDt { get; set; }

        [Column("PAID_AMOUNT")]
        public Nullable<decimal> PaidAmount { get; set; }

        [Column("NOTE")]
        [StringLength(4000)]
        public string Note { get; set; }

        [Column("BANK_NAME")]
        [StringLength(100)]
        public string BankName { get; set; }

        [Column("ACC_NO")]
        [StringLength(50)]
        public string AccNo { get; set; }

        [Column("ACC_NO_TO")]
        [StringLength(50)]
        public string AccNo_To { get; set; }

        [Column("ACC_NAME")]
        [StringLength(100)]
        public string AccName { get; set; }

        /// <summary>
        /// BankAccId and MutasiAcc_Id have no Column attribute, so they map to columns named like
        /// the properties. As non-nullable longs they map to required columns.
        /// </summary>
        public long BankAccId { get; set; }

        public long MutasiAcc_Id { get; set; }


        public virtual TrxPaymentReceiveH TrxPaymentReceiveH { get; set; }
    }
}
