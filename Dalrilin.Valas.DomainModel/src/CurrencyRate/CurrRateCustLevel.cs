using System.ComponentModel.DataAnnotations.Schema;
using Dalrilin.DomainModel;

namespace Dalrilin.Valas.DomainModel.CurrencyRate
{
    /// <summary>
    /// Buy and sell discount of a customer level on one currency pair, by reference ids.
    /// </summary>
    public class CurrRateCustLevel : BaseEntity
    {
        [DatabaseGenerated(DatabaseGeneratedOption.Identity)]
        public long CurrRateCustLevelId { get; set; }

        public long RefCurrCodeId { get; set; }
        public long RefBaseCurrCodeId { get; set; }
        public long RefCustLevelId { get; set; }

        public decimal? DiscBuy { get; set; }
        public decimal? DiscSell { get; set; }
    }
}
