/*
 * Defines a header-and-details pair. Trx_MLocal bundles one Trx_MLocal_H with a list of
 * Trx_MLocal_D lines. Trx_MLocal is not a BaseEntity and has no key, while the header and detail
 * classes each have an identity Id. Detail rows relate to a header only through their
 * Trx_M_LocalH_Id value, since neither class has a navigation property.
 */
using Dalrilin.DomainModel;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Dalrilin.Valas.DomainModel.LocalTransaction
{
    /// <summary>
    /// A plain container with no mapping attributes. Its detail list is not tied to the header by
    /// any attribute, so each detail's Trx_M_LocalH_Id has to be set to the header's Id for the
    /// rows to relate.
    /// </summary>
    public class Trx_MLocal
    {
        public Trx_MLocal_H ChannelTransHeader { get; set; }
        public List<Trx_MLocal_D> ChannelTransDetail { get; set; }
    }

    public class Trx_MLocal_H : BaseEntity
    {
        [DatabaseGenerated(DatabaseGeneratedOption.Identity)]
        public long Id { get; set; }
        public DateTime ReqDate { get; set; }
        public long RequestNumber { get; set; }
        [StringLength(10)]
        public string TrxTypeCode { get; set; }
        [StringLength(10)]
        public string TrxOfficeCode { get; set; }
        public long Approval_UserId { get; set; }
        public long CustId { get; set; }
        /// <summary>
        /// Limited to 7 characters by validation.
        /// </summary>
        [StringLength(7)]
        public string CIFNumber { get; set; }
        [StringLength(10)]
        public string TrxPaymentMethod { get; set; }
        public decimal TrxPaymentAmount { get; set; }
        public long CustBankAccId { get; set; }
        public string Acc_No { get; set; }
        public decimal TotalTrxAmount { get; set; }
        public long AsalDanaId { get; set; }
        public long TujuanTransaksiId { get; set; }
        /// <summary>
        /// The error fields sit on the header row itself, limited to 10, 85 and 185 characters
        /// respectively.
        /// </summary>
        [StringLength(10)]
        public string ErrorCode { get; set; }
        [StringLength(85)]
        public string ErrorCodeName { get; set; }
        [StringLength(185)]
        public string ErrorMessage { get; set; }
        [StringLength(35)]
        public string BookingCode { get; set; }


    }

    public class Trx_MLocal_D : BaseEntity
    {
        [DatabaseGenerated(DatabaseGeneratedOption.Identity)]
        public long Id { get; set; }
        /// <summary>
        /// Holds the header Id with no navigation property, so nothing here enforces that a
        /// matching header exists.
        /// </summary>
        public long Trx_M_LocalH_Id { get; set; }
        [StringLength(20)]
        public string CurrCode { get; set; }
        [StringLength(20)]
        public string BaseCurrCode { get; set; }
        public long BankNoteCondId { get; set; }
        /// <summary>
        /// Rates and quantity are non-nullable decimals that hold 0 when unset. None is derived
        /// from another in this class.
        /// </summary>
        public decimal BNCondRate { get; set; }
        public decimal QTY { get; set; }
        public decimal SystemRate { get; set; }
        public decimal TrxRate { get; set; }
        [StringLength(4000)]
        public string Note { get; set; }
    }
}
