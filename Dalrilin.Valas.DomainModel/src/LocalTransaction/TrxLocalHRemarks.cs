/*
 * Maps table TRX_LOCAL_H_REMARKS. Each row ties a remark and a checked flag to a transaction,
 * identified by its number, source code and detail id. The checker and the remark author are each
 * stored with their own timestamp.
 */
using Dalrilin.DomainModel;
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Dalrilin.Valas.DomainModel.LocalTransaction
{
    [Table("TRX_LOCAL_H_REMARKS")]
    public class TrxLocalHRemarks : BaseEntity
    {
        [Column("TRX_LOCAL_H_REMARKS_ID")]
        [DatabaseGenerated(DatabaseGeneratedOption.Identity)]
        public long TrxLocalHRemarksId { get; set; }

        [Column("TRX_NO")]
        public string TrxNo { get; set; }

        [Column("TRX_LOCAL_D_ID")]
        public long TrxLocalDId { get; set; }

        [Column("TRX_SOURCE")]
        public int TrxSource { get; set; }

        [Column("IS_CHECKED")]
        public bool IsChecked { get; set; }

        [Column("CHECKED_BY")]
        public string CheckedBy { get; set; }

        /// <summary>
        /// CheckedDt and RemarksDt are non-nullable DateTime values, so an unset one holds
        /// DateTime.MinValue rather than null.
        /// </summary>
        [Column("CHECKED_DT")]
        public DateTime CheckedDt { get; set; }

        [Column("REMARKS")]
        public string Remarks { get; set; }

        [Column("REMARKS_BY")]
        public string RemarksBy { get; set; }

        [Column("REMARKS_DT")]
        public DateTime RemarksDt { get; set; }
    }
}
