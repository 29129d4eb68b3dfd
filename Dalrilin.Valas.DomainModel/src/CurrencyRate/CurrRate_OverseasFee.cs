using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Dalrilin.DomainModel;

namespace Dalrilin.Valas.DomainModel.CurrencyRate
{
    /// <summary>
    /// Overseas fee of one currency for amounts from Curr_Range_From to Curr_Range_To inclusive.
    /// </summary>
    public class CurrRate_OverseasFee : BaseEntity
    {
        [DatabaseGenerated(DatabaseGeneratedOption.Identity)]
        public long Id { get; set; }

        [StringLength(20)]
        public string Curr_Code { get; set; }

        public long Curr_Range_From { get; set; }
        public long Curr_Range_To { get; set; }

        public decimal Fees { get; set; }
    }
}
