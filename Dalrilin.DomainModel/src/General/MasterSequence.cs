using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Dalrilin.DomainModel.Organization;

namespace Dalrilin.DomainModel.General
{
    /// <summary>
    /// A document-number counter of one office, found by MasterSeqCode. A number is Prefix, then
    /// (by the "1"/"0" flags) year, month and branch parts, SeqNo padded to LengthNo digits, and
    /// Suffix.
    /// </summary>
    [Table("MASTER_SEQUENCE")]
    public class MasterSequence : BaseEntity
    {
        [Column("MASTER_SEQUENCE_ID")]
        [DatabaseGenerated(DatabaseGeneratedOption.Identity)]
        public long MasterSequenceId { get; set; }

        [Column("REF_OFFICE_ID")]
        public long RefOfficeId { get; set; }

        [ForeignKey("RefOfficeId")]
        public virtual RefOffice RefOffice { get; set; }

        [Required]
        [Column("MASTER_SEQ_CODE")]
        [StringLength(20)]
        public string MasterSeqCode { get; set; }

        [Column("SEQ_NAME")]
        [StringLength(100)]
        public string SeqName { get; set; }

        [Column("SEQ_NO")]
        public long SeqNo { get; set; }

        [Column("LENGTH_NO")]
        public int LengthNo { get; set; }

        [Column("PREFIX")]
        [StringLength(10)]
        public string Prefix { get; set; }

        [Column("IS_YEAR")]
        [StringLength(1)]
        public string IsYear { get; set; }

        [Column("IS_MONTH")]
        [StringLength(1)]
        public string IsMonth { get; set; }

        [Column("IS_BRANCH")]
        [StringLength(1)]
        public string IsBranch { get; set; }

        [Column("SUFFIX")]
        [StringLength(10)]
        public string Suffix { get; set; }
    }
}
