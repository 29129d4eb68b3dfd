/*
 * Same detail shape as TrxPettyCashD, plus a Source code and a RefId pointing to the row that
 * produced the line.
 */
using Dalrilin.DomainModel;
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Dalrilin.Valas.DomainModel.LocalTransaction
{
    public class TrxPettyCashDNon : BaseEntity
    {
        [DatabaseGenerated(DatabaseGeneratedOption.Identity)]
        public long Id { get; set; }
        public long TrxPettyCashHId { get; set; }
        public DateTime TRX_DATE { get; set; }
        [StringLength(25)]
        public string COA { get; set; }
        public decimal Debet { get; set; }
        public decimal Credit { get; set; }
        public decimal Pengembalian { get; set; }
        public string Notes { get; set; }
        public bool IsBkk { get; set; }
        /// <summary>
        /// Source and RefId are plain numbers with no mapping attribute linking them to another
        /// table.
        /// </summary>
        public int Source { get; set; }
        public long RefId { get; set; }
    }
}
