/*
 * Maps table TRX_PAYMENT_RECEIVE_H for Entity Framework as the header of TrxPaymentReceiveD rows.
 * It holds amounts, status, users and an optional local transaction header id. The constants list
 * the method strings for TrxPaymentMethod and the numbered codes for the int PaymentType.
 */
using Dalrilin.DomainModel;
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity;


namespace Dalrilin.Valas.DomainModel.LocalTransaction
{
    [Table("TRX_PAYMENT_RECEIVE_H")]
    public class TrxPaymentReceiveH : BaseEntity
    {
        public const string TRX_PAYMENT_METHOD_CASH = "CASH";
        public const string TRX_PAYMENT_METHOD_TRANSFER = "TRANSFER";

        /// <summary>
        /// Codes 1 to 6 for PaymentType. The property is a plain int, so the entity enforces no
        /// range.
        /// </summary>
        public const int PAYMENT_TYPE_FIN = 1;
        public const int PAYMENT_TYPE_CASHIERIDR = 2;
        public const int PAYMENT_TYPE_HO = 3;
        public const int PAYMENT_TYPE_TELLER = 4;
        public const int PAYMENT_TYPE_SOURCING = 5;
        public const int PAYMENT_TYPE_REMITANCE = 6;


        [DatabaseGenerated(DatabaseGeneratedOption.Identity)]
        [Column("TRX_PAYMENT_RECEIVE_H_ID")]
        public long TrxPaymentReceiveHId { get; set; }

        [Column("TRX_PAYMENT_RECEIVE_NO")]
        [StringLength(25)]
        public string TrxPaymentReceiveNo { get; set; }

        [Column("TRX_PAYMENT_METHOD")]
        [StringLength(20)]
        public string TrxPaymentMethod { get; set; }

        [Column("TRX_DT")]
        public DateTime PaymentDt { get; set; }

        [Column("PAYMENT_AMOUNT")]
        public Nullable<decimal> PaymentAmount { get; set; }

        /// <summary>
        /// This class does not derive RemainingAmount from PaymentAmount and TotalPaidAmount. Each
        /// is a separately stored, nullable column that has to be written explicitly.
        /// </summary>
        [Column("TOTAL_PAID_AMOUNT")]
        public Nullable<decimal> TotalPaidAmount { get; set; }

        [Column("REMAINING_AMOUNT")]
        public Nullable<decimal> RemainingAmount { get; set; }

        [Column("PAYMENT_STATUS")]
        public int PaymentStatus { get; set; }

        [Column("NOTE")]
        [StringLength(4000)]
        public string Note { get; set; }

        /// <summary>
        /// Nullable, so a receive header can be stored without any local transaction header id.
        /// </summary>
        [Column("TRX_LOCAL_H_ID")]
        public Nullable<long> TrxLocalHId { get; set; }

        [Column("OFFICE_CODE")]
        [StringLength(10)]
        public string OfficeCode { get; set; }

        [Column("REQ_BY_USERNAME")]
        [StringLength(20)]
        public string ReqByUsername { get; set; }

        [Column("OPEN_BY_USERNAME")]
        [StringLength(20)]
        public string OpenByUsername { get; set; }

        /// <summary>
        /// Maps to the column named APV_BY_USERNMAE, exactly as spelled in the attribute.
        /// </summary>
        [Column("APV_BY_USERNMAE")]
        [StringLength(20)]
        public string ApvByUsername { get; set; }

        public int PaymentType { get; set; }
        /// <summary>
        /// Has no Column or StringLength attribute, so the column name is the property name and no
        /// length is validated.
        /// </summary>
        public string TrxNo { get; set; }
        public long CustId { get; set; }
        public long ReqOfficeBankAccId { get; set; }

        public virtual TrxLocalH TrxLocalH { get; set; }

        [StringLength(10)]
        public string CompanyName { get; set; }

    }
}
