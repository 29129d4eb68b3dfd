/*
 * Header of a local transaction in table TRX_LOCAL_H. It holds a unique TrxNo, a type code and
 * date, office codes, the customer, the payment method and amount, a total and notes, and
 * requester details. It also carries flags, agent data and a unique TimeStampGuid, and links to a
 * collection of TrxLocalD lines and one TrxLocalHStatus.
 */
using Dalrilin.DomainModel;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Dalrilin.Valas.DomainModel.LocalTransaction
{
    [Table("TRX_LOCAL_H")]
    public class TrxLocalH : BaseEntity
    {
        /// <summary>
        /// These fixed codes are used for comparing and setting values; TrxTypeCode allows 10
        /// characters, so BUY and SELL both fit.
        /// </summary>
        public const string TRX_TYPE_CODE_BUY = "BUY";
        public const string TRX_TYPE_CODE_SELL = "SELL";
        public const string CURRENT_STATUS_NEW = "NEW";

        [Column("TRX_LOCAL_H_ID")]
        [DatabaseGenerated(DatabaseGeneratedOption.Identity)]
        public long TrxLocalHId { get; set; }

        /// <summary>
        /// Unique, so a repeated transaction number fails on insert.
        /// </summary>
        [Column("TRX_NO")]
        [StringLength(25)]
        [Index(IsUnique = true)]
        public string TrxNo { get; set; }


        [Column("TRX_TYPE_CODE")]
        [StringLength(10)]
        public string TrxTypeCode { get; set; }


        [Column("TRX_DT")]
        public DateTime TrxDt { get; set; }

        [Column("OFFICE_CODE")]
        [StringLength(10)]
        public string OfficeCode { get; set; }

        [Column("TRX_OFFICE_CODE")]
        [StringLength(10)]
        public string TrxOfficeCode { get; set; }

        /// <summary>
        /// Approval_UserId and the other properties without a Column attribute take no explicit
        /// column name here.
        /// </summary>
        public long Approval_UserId { get; set; }

        [Column("CUST_ID")]
        public long CustId { get; set; }

        [Column("TRX_PAYMENT_METHOD")]
        [StringLength(20)]
        public string TrxPaymentMethod { get; set; }

        /// <summary>
        /// The payment amount is non-nullable while TotalTrxAmount is nullable, so a header may
        /// lack a total but always has a payment amount, 0 if unset.
        /// </summary>
        public decimal TrxPaymentAmount { get; set; }

        public string Acc_No { get; set; }

        [Column("TOTAL_TRX_AMOUNT")]
        public decimal? TotalTrxAmount { get; set; }

        public string NoteApproval { get; set; }
        public string NoteConfirm { get; set; }

        public virtual ICollection<TrxLocalD> TrxLocalDs { get; set; }

        public virtual TrxLocalHStatus TrxLocalHStatus { get; set; }

        public long RequestById { get; set; }
        public long RequestOfficeId { get; set; }
        public long RequestRoleId { get; set; }
        public long AsalDanaId { get; set; }
        public long TujuanTransaksiId { get; set; }
        public int Source { get; set; }
        public int IsAssigned { get; set; }
        /// <summary>
        /// Has its own unique index, so two headers cannot share a value; capped at 60 characters.
        /// </summary>
        [StringLength(60)]
        [Index(IsUnique = true)]
        public string TimeStampGuid { get; set; }

        [StringLength(10)]
        public string CompanyName { get; set; }

        [StringLength(25)]
        public string InvoiceNo { get; set; }

        public int IsAgent { get; set; }
        public long CustAgentId { get; set; }

        public long RefOverseasDId { get; set; }

        /// <summary>
        /// Nullable and mapped to TRX_DT_LOCKING, so a header can exist without a locking date.
        /// </summary>
        [Column("TRX_DT_LOCKING")]
        public DateTime? TrxDtLocking { get; set; }
    }
}
