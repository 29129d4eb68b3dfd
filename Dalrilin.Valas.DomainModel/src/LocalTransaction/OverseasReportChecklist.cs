/*
 * An entity that marks a transaction number as checked, with a total and a name.
 */
using Dalrilin.DomainModel;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Dalrilin.Valas.DomainModel.LocalTransaction
{
    public class OverseasReportChecklist : BaseEntity
    {
        [DatabaseGenerated(DatabaseGeneratedOption.Identity)]
        public long Id { get; set; }

        /// <summary>
        /// None of the text fields carry StringLength, so their length is not limited here.
        /// </summary>
        public string TRX_NO { get; set; }

        public bool IS_CHECK { get; set; }

        public decimal TOTAL { get; set; }

        public string NAME { get; set; }
    }
}
