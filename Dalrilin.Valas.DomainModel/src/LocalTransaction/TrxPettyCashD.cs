/*
 * Detail line of a petty-cash header, linked by TrxPettyCashHId, with a COA code and debit, credit
 * and return amounts.
 */
using Dalrilin.DomainModel;
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Dalrilin.Valas.DomainModel.LocalTransaction
{
    public class TrxPettyCashD : BaseEntity
    {
        [DatabaseGenerated(DatabaseGeneratedOption.Identity)]
        public long Id { get; set; }
        public long TrxPettyCashHId { get; set; }
        public DateTime TRX_DATE { get; set; }
        [StringLength(25)]
        public string COA { get; set; }
        /// <summary>
        /// Debet, Credit and Pengembalian are separate columns; nothing here makes one of them
        /// zero.
        /// </summary>
        public decimal Debet { get; set; }
        public decimal Credit { get; set; }
        public decimal Pengembalian { get; set; }
        public string Notes { get; set; }
        public bool IsBkk { get; set; }
    }
}
