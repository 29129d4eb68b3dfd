using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Dalrilin.DomainModel.General
{
    /// <summary>
    /// A reported issue (header); its lines are ReportingIssueDetail rows.
    /// </summary>
    [Table("REPORTING_ISSUE")]
    public class ReportingIssue : BaseEntity
    {
        [Key]
        [Column("REP_ISS_ID")]
        [DatabaseGenerated(DatabaseGeneratedOption.Identity)]
        public long RepIssId { get; set; }
    }
}
