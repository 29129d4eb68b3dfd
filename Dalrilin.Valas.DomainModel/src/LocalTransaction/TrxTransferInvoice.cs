/*
 * Maps table TRX_TRANSFER_INVOICE. Each row holds one invoice number, and the unique index on
 * INV_NO makes the database refuse a duplicate number.
 */
using Dalrilin.DomainModel;
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Dalrilin.Valas.DomainModel.LocalTransaction
{
    [Table("TRX_TRANSFER_INVOICE")]
    public class TrxTransferInvoice : BaseEntity
    {
        [Column("ID")]
        [DatabaseGenerated(DatabaseGeneratedOption.Identity)]
        public long TrxTransferInvoiceId { get; set; }

        [Column("INV_NO")]
        [StringLength(maximumLength: 35)]
        [Index(IsUnique = true)]
        public string InvNo { get; set; }
    }
}
