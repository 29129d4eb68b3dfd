/*
 * Maps TRX_LOCAL_H_INVOICE_REFTRANS, which declares only a generated ID and an invoice number.
 */
using Dalrilin.DomainModel;
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity;
using System.Data.Entity.Infrastructure;
using System.Data.Entity.ModelConfiguration.Conventions;

namespace Dalrilin.Valas.DomainModel.LocalTransaction
{
    [Table("TRX_LOCAL_H_INVOICE_REFTRANS")]
    public class TrxLocalHInvoiceRefTrans : BaseEntity
    {
        [Column("ID")]
        [Key]
        [DatabaseGenerated(DatabaseGeneratedOption.Identity)]
        public long TrxLocalHInvoiceId { get; set; }

        /// <summary>
        /// The unique index stops two rows from sharing an invoice number; numbers up to 35
        /// characters fit, while the header's InvoiceNo holds only 25.
        /// </summary>
        [Column("INV_NO"), StringLength(35), Index(IsUnique = true)]
        public string InvNo { get; set; }

    }
}
