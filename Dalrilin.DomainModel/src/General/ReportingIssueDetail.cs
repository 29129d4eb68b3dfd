/*
 * Maps one line row of a reported issue, tied to its header by RepIssId; the database assigns both
 * ids on insert.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Dalrilin.DomainModel.General
{
    /// <summary>
    /// A line of a reported issue.
    /// </summary>
    [Table("REPORTING_ISSUE_DETAIL")]
    public class ReportingIssueDetail : BaseEntity
    {
        [Key]
        [Column("REP_ISS_DTL_ID")]
        [DatabaseGenerated(DatabaseGeneratedOption.Identity)]
        public long RepIssDtlId { get; set; }

        [Column("REP_ISS_ID")]
        public long RepIssId { get; set; }

        /// <summary>
        /// The ForeignKey names RepIssId, so this navigation and that property share the one
        /// REP_ISS_ID column rather than adding a second.
        /// </summary>
        [ForeignKey("RepIssId")]
        public virtual ReportingIssue ReportingIssue { get; set; }
    }
}
