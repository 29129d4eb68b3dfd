/*
 * An entity mapped to LTKM_ANALYSIS that tracks two review flags, IsAnalyzed and IsLTKM, for each
 * customer id and MonthDate. Each flag has a who and a when, and the row also holds remarks, a
 * NoTkm value and a company name.
 */
using Dalrilin.DomainModel;
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Dalrilin.Valas.DomainModel.LocalTransaction
{
    [Table("LTKM_ANALYSIS")]
    public class LTKMAnalysis : BaseEntity
    {
        /// <summary>
        /// Column attributes tie each property to a fixed upper-case column name, so renaming a
        /// property does not rename its column.
        /// </summary>
        [Column("Id")]
        [DatabaseGenerated(DatabaseGeneratedOption.Identity)]
        public long Id { get; set; }

        [Column("CUST_ID")]
        public long CustId { get; set; }

        /// <summary>
        /// MonthDate is text of up to 20 characters rather than a date, so its format is set by
        /// whoever writes it.
        /// </summary>
        [StringLength(20)]
        [Column("MONTH_DATE")]
        public string MonthDate { get; set; }

        [Column("IS_ANALYZED")]
        public Boolean IsAnalyzed { get; set; }

        [StringLength(20)]
        [Column("ANALYZED_BY")]
        public string AnalyzedBy { get; set; }

        /// <summary>
        /// AnalyzedDate and LTKMDate are nullable, so a row can lack either date.
        /// </summary>
        [Column("ANALYZED_DATE")]
        public DateTime? AnalyzedDate { get; set; }

        [Column("IS_LTKM")]
        public Boolean IsLTKM { get; set; }

        [StringLength(20)]
        [Column("LTKM_BY")]
        public string LTKMdBy { get; set; }

        [Column("LTKM_DATE")]
        public DateTime? LTKMDate { get; set; }

        [Column("REMARKS")]
        public string Remarks { get; set; }

        [Column("NO_TKM")]
        public string NoTkm { get; set; }

        /// <summary>
        /// CompanyName has no Column attribute, so it maps under its own property name.
        /// </summary>
        [StringLength(10)]
        public string CompanyName { get; set; }

    }
}
