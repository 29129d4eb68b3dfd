using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations.Schema;
using Dalrilin.DomainModel;

namespace Dalrilin.Valas.DomainModel.CurrencyRate
{
    /// <summary>
    /// Header of one rate update; its HistCurrRates hold the rates as they were then.
    /// </summary>
    public class HistCurrRateUpdH : BaseEntity
    {
        [DatabaseGenerated(DatabaseGeneratedOption.Identity)]
        public long HistCurrRateUpdHId { get; set; }

        public DateTime HistCreatedDtm { get; set; }

        public virtual ICollection<HistCurrRate> HistCurrRates { get; set; }
    }
}
