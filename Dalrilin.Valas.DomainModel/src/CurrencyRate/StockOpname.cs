using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Dalrilin.DomainModel;

namespace Dalrilin.Valas.DomainModel.CurrencyRate
{
    /// <summary>
    /// Counted stock of one currency at an office on INIT_DATE, beside the system stock.
    /// </summary>
    public class StockOpname : BaseEntity
    {
        [Key]
        [DatabaseGenerated(DatabaseGeneratedOption.Identity)]
        public long ID { get; set; }

        [StringLength(10)]
        public string OFFICE_CODE { get; set; }

        public DateTime INIT_DATE { get; set; }

        [StringLength(20)]
        public string CURR_CODE { get; set; }

        public decimal STOCK_SISTEM { get; set; }
        public decimal STOCK_REAL { get; set; }
        public decimal SELISIH { get; set; }

        public bool IS_ADJUSTED { get; set; }
    }
}
