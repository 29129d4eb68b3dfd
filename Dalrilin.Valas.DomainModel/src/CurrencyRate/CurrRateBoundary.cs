using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Dalrilin.DomainModel;

namespace Dalrilin.Valas.DomainModel.CurrencyRate
{
    /// <summary>
    /// Lowest and highest buy and sell rate allowed for one currency rate and customer level.
    /// </summary>
    public class CurrRateBoundary : BaseEntity
    {
        [DatabaseGenerated(DatabaseGeneratedOption.Identity)]
        public long CurrRateBoundaryId { get; set; }

        public long CurrRateId { get; set; }

        public virtual CurrRate CurrRate { get; set; }

        [StringLength(20)]
        public string CustLevelCode { get; set; }

        public decimal MinBuy { get; set; }
        public decimal MaxBuy { get; set; }
        public decimal MinSell { get; set; }
        public decimal MaxSell { get; set; }
    }
}
