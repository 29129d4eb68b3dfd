/*
 * Standalone Entity Framework row for a cross transfer of bank notes: a type, an optional date, a
 * unique number, one currency code and quantity, notes and void fields, with no navigation
 * properties.
 */
using Dalrilin.DomainModel;
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Dalrilin.Valas.DomainModel.InternationalTrans
{
    public class Trx_CrossTransferBankNote : BaseEntity
    {
        [DatabaseGenerated(DatabaseGeneratedOption.Identity)]
        public long Id { get; set; }
        [StringLength(20)]
        public string TRX_TYPE { get; set; }
        public DateTime? TRX_DATE { get; set; }
        /// <summary>
        /// The unique index rejects a duplicate TRX_NO when the row is saved.
        /// </summary>
        [StringLength(36)]
        [Index(IsUnique = true)]
        [Required]
        public string TRX_NO { get; set; }
        [StringLength(10)]
        public string BS { get; set; }
        [StringLength(20)]
        public string CURR { get; set; }
        public decimal QTY { get; set; }
        [StringLength(500)]
        public string NOTES { get; set; }
        public bool IS_VOID { get; set; }
        public DateTime? VOID_DATE { get; set; }
        public bool IS_REQUEST_VOID { get; set; }
        /// <summary>
        /// The void user is a plain long, so 0 is stored when none is set.
        /// </summary>
        public long VOID_USER_ID { get; set; }
    }
}
