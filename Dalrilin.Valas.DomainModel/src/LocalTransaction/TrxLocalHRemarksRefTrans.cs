/*
 * Maps a remark and check entry in TRX_LOCAL_H_REMARKS_REFTRANS. It points at a transaction by its
 * number and a detail line by its id, and records a source code, a checked flag with who checked
 * it and when, and the remark with its author and time.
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
    [Table("TRX_LOCAL_H_REMARKS_REFTRANS")]
    public class TrxLocalHRemarksRefTrans : BaseEntity
    {
        [Column("TRX_LOCAL_H_REMARKS_REFTRANS_ID")]
        [Key]
        [DatabaseGenerated(DatabaseGeneratedOption.Identity)]
        public long TrxLocalHRemarksId { get; set; }

        /// <summary>
        /// No length limit here, while the header's TRX_NO allows only 25 characters.
        /// </summary>
        [Column("TRX_NO")]
        public string TrxNo { get; set; }

        /// <summary>
        /// A plain id with no navigation property, so the detail line must be loaded separately.
        /// </summary>
        [Column("TRX_LOCAL_D_ID")]
        public long TrxLocalDId { get; set; }

        [Column("TRX_SOURCE")]
        public int TrxSource { get; set; }

        /// <summary>
        /// Non-nullable, so a new entry stores false until set.
        /// </summary>
        [Column("IS_CHECKED")]
        public Boolean IsChecked { get; set; }

        [Column("CHECKED_BY")]
        public string CheckedBy { get; set; }

        /// <summary>
        /// Both timestamps are non-nullable, so an entry not yet checked or remarked still stores a
        /// date, DateTime.MinValue if left unset.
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
