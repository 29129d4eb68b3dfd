/*
 * Maps a transaction header in TRX_LOCAL_H_REFTRANS. It holds the number, type, date and offices,
 * the customer and payment details, requester and approval ids, notes, company, invoice and agent
 * fields, and an optional locking time. A header owns a collection of TrxLocalDRefTrans lines and
 * one TrxLocalHStatusRefTrans status record, both reachable through virtual navigation properties.
 * Two unique indexes, on TrxNo and TimeStampGuid, keep headers distinct.
 */
using Dalrilin.DomainModel;
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Collections.Generic;
using System.Data.Entity;
using System.Data.Entity.Infrastructure;
using System.Data.Entity.ModelConfiguration.Conventions;

namespace Dalrilin.Valas.DomainModel.LocalTransaction
{
    [Table("TRX_LOCAL_H_REFTRANS")]
    public class TrxLocalHRefTrans : BaseEntity
    {
        /// <summary>
        /// Type code values for TrxTypeCode; both fit its 10-character limit.
        /// </summary>
        public const string TRX_TYPE_CODE_BUY = "BUY";
        public const string TRX_TYPE_CODE_SELL = "SELL";

        /// <summary>
        /// Status code constant kept with the header's other codes.
        /// </summary>
        public const string CURRENT_STATUS_NEW = "NEW";

        /// <summary>
        /// The database generates this key, and its name is what detail lines use as their foreign
        /// key.
        /// </summary>
        [Column("TRX_LOCAL_H_ID")]
        [Key]
        [DatabaseGenerated(DatabaseGeneratedOption.Identity)]
        public long TrxLocalHId { get; set; }

        /// <summary>
        /// Unique, so two headers cannot share a transaction number; numbers over 25 characters
        /// fail validation.
        /// </summary>
        [Column("TRX_NO"), StringLength(25), Index(IsUnique =true)]
        public string TrxNo { get; set; }

        [Column("TRX_TYPE_CODE"), StringLength(10)]
        public string TrxTypeCode { get; set; }

        /// <summary>
        /// Non-nullable, so an unset date saves as DateTime.MinValue rather than NULL.
        /// </summary>
        [Column("TRX_DT")]
        public DateTime TrxDt { get; set; }

        [Column("OFFICE_CODE"), StringLength(10)]
        public string OfficeCode { get; set; }

        [Column("TRX_OFFICE_CODE"), StringLength(10)]
        public string TrxOfficeCode { get; set; }

        public long Approval_UserId { get; set; }

        [Column("CUST_ID")]
        public long CustId { get; set; }

        [Column("TRX_PAYMENT_METHOD"), StringLength(20)]
        public string TrxPaymentMethod { get; set; }

        public decimal TrxPaymentAmount { get; set; }

        public string Acc_No { get; set; }

        /// <summary>
        /// Nullable, unlike TrxPaymentAmount, so a header can be saved before its total is known.
        /// </summary>
        [Column("TOTAL_TRX_AMOUNT")]
        public decimal? TotalTrxAmount { get; set; }

        public string NoteApproval { get; set; }
        public string NoteConfirm { get; set; }

        /// <summary>
        /// Virtual, so Entity Framework can load the lines lazily through a proxy when first read.
        /// </summary>
        public virtual ICollection<TrxLocalDRefTrans> TrxLocalDs { get; set; }

        public virtual TrxLocalHStatusRefTrans TrxLocalHStatus { get; set; }

        public long RequestById { get; set; }

        public long RequestOfficeId { get; set; }

        public long RequestRoleId { get; set; }

        /// <summary>
        /// These two ids are stored here and again on the status record as IdAsalDana and
        /// IdTujuanTrans; nothing in this class keeps the copies in step.
        /// </summary>
        public long AsalDanaId { get; set; }
        public long TujuanTransaksiId { get; set; }

        public int Source { get; set; }

        public int IsAssigned { get; set; }

        /// <summary>
        /// Unique index, so every header needs a distinct value of at most 60 characters.
        /// </summary>
        [StringLength(60), Index(IsUnique = true)]
        public string TimeStampGuid { get; set; }

        [StringLength(10)]
        public string CompanyName { get; set; }

        /// <summary>
        /// Invoice numbers stored here are capped at 25 characters, though the invoice table allows
        /// 35.
        /// </summary>
        [StringLength(25)]
        public string InvoiceNo { get; set; }

        public int IsAgent { get; set; }

        public long CustAgentId { get; set; }

        public long RefOverseasDId { get; set; }

        /// <summary>
        /// Nullable, so NULL means no locking time has been set.
        /// </summary>
        [Column("TRX_DT_LOCKING")]
        public Nullable<DateTime> TrxDtLocking { get; set; }

    }
}
