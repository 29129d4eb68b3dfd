/*
 * An entity linking an Underlying_ID to one TRX_NO of up to 50 characters on each row.
 */
using Dalrilin.DomainModel;
using System.ComponentModel.DataAnnotations.Schema;
using System.ComponentModel.DataAnnotations;

namespace Dalrilin.Valas.DomainModel.Underlying
{
    public class Underlyings_Detail : BaseEntity
    {
        [DatabaseGenerated(DatabaseGeneratedOption.Identity)]
        public long Id { get; set; }

        public long Underlying_ID { get; set; }

        [StringLength(50)]
        public string TRX_NO { get; set; }

    }
}
