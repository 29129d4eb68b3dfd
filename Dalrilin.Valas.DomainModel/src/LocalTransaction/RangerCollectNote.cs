/*
 * An entity that attaches a mark flag and free-text notes to a CIF number and a transaction,
 * identified by TRX_ID and TRX_CODE, under a country id and a ranger id.
 */
using Dalrilin.DomainModel;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Dalrilin.Valas.DomainModel.LocalTransaction
{
    public class RangerCollectNote : BaseEntity
    {
        [DatabaseGenerated(DatabaseGeneratedOption.Identity)]
        public long Id { get; set; }

        /// <summary>
        /// The id fields are bare longs with no foreign key attributes.
        /// </summary>
        public long COUNTRY_ID { get; set; }

        public long RANGER_ID { get; set; }

        public bool IS_MARK { get; set; }

        public string NOTES { get; set; }

        public string CIF_NUMBER { get; set; }

        public long TRX_ID { get; set; }

        public string TRX_CODE { get; set; }
    }
}
