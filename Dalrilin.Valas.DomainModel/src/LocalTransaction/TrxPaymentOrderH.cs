/*
 * Maps table TRX_PAYMENT_ORDER_H for Entity Framework; TrxPaymentOrderD rows point to this header.
 * It carries the payment method, amounts, bank account details, status codes, and the requesting
 * and opening users. It has no collection navigation to its details, so details are reached by
 * querying on TrxPaymentOrderHId.
 */
using Dalrilin.DomainModel;
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity;


namespace Dalrilin.Valas.DomainModel.LocalTransaction
{
    [Table("TRX_PAYMENT_ORDER_H")]
    public class TrxPaymentOrderH : BaseEntity
    {
        /// <summary>
        /// String values intended for TrxPaymentMethod. This class does not enforce them: the
        /// property accepts any string of up to 20 characters.
        /// </summary>
        public const string TRX_PAYMENT_METHOD_CASH = "CASH";
        public const string TRX_PAYMENT_METHOD_TRANSFER = "TRANSFER";

        [DatabaseGenerated(DatabaseGeneratedOption.Identity)]
        [Column("TRX_PAYMENT_ORDER_H_ID")]
        public long TrxPaymentOrderHId { get; set; }

        [Column("TRX_PAYMENT_ORDER_NO")]
        [StringLength(20)]
        public string TrxPaymentOrderNo { get; set; }

        [Column("TRX_PAYMENT_METHOD")]
        [StringLength(20)]
        public string TrxPaymentMethod { get; set; }

        /// <summary>
        /// Property PaymentDt maps to column TRX_DT here, whereas the detail class maps its
        /// PaymentDt to PAYMENT_DT.
        /// </summary>
        [Column("TRX_DT")]
        public DateTime PaymentDt { get; set; }

        [Column("PAYMENT_AMOUNT")]
        public Nullable<decimal> PaymentAmount { get; set; }

        /// <summary>
        /// Has no Column attribute and is a non-nullable decimal, so it maps to a required column
        /// named PaidAmount. PaymentAmount and PaymentTotalAmount, by contrast, allow NULL.
        /// </summary>
        public decimal PaidAmount { get; set; }

        [Column("BANK_NAME")]
        [StringLength(100)]
        public string BankName { get; set; }

        [Column("ACC_NO")]
        [StringLength(50)]
        public string AccNo { get; set; }

        [Column("ACC_NAME")]
        [StringLength(100)]
        public string AccName { get; set; }


        [Column("REF_NO")]
        [StringLength(120)]
        public string RefNo { get; set; }

        [Column("PAYMENT_STATUS")]
        public int PaymentStatus { get; set; }


        [Column("NOTE")]
        [StringLength(4000)]
        public string Note { get; set; }

        [Column("OFFICE_CODE")]
        [StringLength(10)]
        public string OfficeCode { get; set; }

        [Column("REQ_BY_USERNAME")]
        [StringLength(20)]
        public string ReqByUsername { get; set; }

        [Column("OPEN_BY_USERNAME")]
        [StringLength(20)]
        public string OpenByUsername { get; set; }

        public int PaymentType { get; set; }

        /// <summary>
        /// These ids have no Column attributes, so they map to columns named like the properties.
        /// As non-nullable longs they hold 0 when never set.
        /// </summary>
        public long CustId { get; set; }
        public long BankAccId { get; set; }
        public long CustBankAccId { get; set; }
        public long Ref_ACC_CustBAIDR { get; set; }
        public long Ref_ACC_CustHPIDR { get; set; }
        public long Ref_ACC_CustBNIDR { get; set; }
        public long Ref_ACC_OfficeBAIDR { get; set; }
        public long Ref_ACC_OfficeHPIDR { get; set; }
        public long Ref_ACC_OfficeBNIDR { get; set; }

        [StringLength(10)]
        public string CompanyName { get; set; }

        /// <summary>
        /// The property keeps its underscore while the column is APPROVAL_STATUS; the same pattern
        /// applies to Approval_Name and APPROVAL_NAME.
        /// </summary>
        [Column("APPROVAL_STATUS")]
        public int Approval_Status { get; set; }

        [Column("APPROVAL_NAME")]
        [StringLength(25)]
        public string Approval_Name { get; set; }

        [Column("PAYMENT_TOTAL_AMOUNT")]
        public Nullable<decimal> PaymentTotalAmount { get; set; }


        [Column("REQ_OFFICE_CODE")]
        [StringLength(10)]
        public string ReqOfficeCode { get; set; }

        [Column("IS_NEW")]
        public int IsNew { get; set; }

    }
}
