/*
 * Maps table TRX_STOCK_INVOICE. Each row holds one invoice number, and the unique index on INV_NO
 * makes the database refuse a duplicate number.
 */
using Dalrilin.DomainModel;
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Dalrilin.Valas.DomainModel.LocalTransaction
{
    [Table("TRX_STOCK_INVOICE")]
    public class TrxStockInvoice : BaseEntity
    {
        [Column("ID")]
        [DatabaseGenerated(DatabaseGeneratedOption.Identity)]
        public long TrxStockInvoiceId { get; set; }

        [Column("INV_NO")]
        [StringLength(maximumLength: 35)]
        [Index(IsUnique = true)]
        public string InvNo { get; set; }
    }
}
