/*
 * Maps table TRX_PAYMENT_ORDER_D for Entity Framework. Its detail rows reference a
 * TrxPaymentOrderH both through the TrxPaymentOrderHId value and through the TrxPaymentOrderH
 * navigation.
 */
using Dalrilin.DomainModel;
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity;


namespace Dalrilin.Valas.DomainModel.LocalTransaction
{
    [Table("TRX_PAYMENT_ORDER_D")]
    public class TrxPaymentOrderD : BaseEntity
    {
        [DatabaseGenerated(DatabaseGeneratedOption.Identity)]
        [Column("TRX_PAYMENT_ORDER_D_ID")]
        public long TrxPaymentOrderDId { get; set; }

        [Column("TRX_PAYMENT_ORDER_H_ID")]
        public long TrxPaymentOrderHId { get; set; }

        [Column("PAYMENT_DT")]
        public DateTime PaymentDt { get; set; }

        /// <summary>
        /// Nullable, so a detail row can be saved with no paid amount. PaymentDt, by contrast, is a
        /// non-nullable DateTime and always holds a value.
        /// </summary>
        [Column("PAID_AMOUNT")]
        public Nullable<decimal> PaidAmount { get; set; }

        [Column("NOTE")]
        [StringLength(4000)]
        public string Note { get; set; }

        /// <summary>
        /// Has no Column attribute, so the column takes the property name. The 10-character limit
        /// is checked by Entity Framework validation on save.
        /// </summary>
        [StringLength(10)]
        public string CompanyName { get; set; }

        public virtual TrxPaymentOrderH TrxPaymentOrderH { get; set; }
    }
}
