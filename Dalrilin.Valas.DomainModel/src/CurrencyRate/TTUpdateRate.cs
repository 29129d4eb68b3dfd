using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Dalrilin.DomainModel;

namespace Dalrilin.Valas.DomainModel.CurrencyRate
{
    /// <summary>
    /// Marks a currency whose TT rate was updated on the day in LastUpdDtm.
    /// </summary>
    public class TTUpdateRate : BaseEntity
    {
        [DatabaseGenerated(DatabaseGeneratedOption.Identity)]
        public long Id { get; set; }

        [StringLength(20)]
        public string CurrCode { get; set; }

        public DateTime LastUpdDtm { get; set; }
    }
}
