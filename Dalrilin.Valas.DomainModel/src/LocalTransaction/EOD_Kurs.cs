using Dalrilin.DomainModel;
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Dalrilin.Valas.DomainModel.LocalTransaction
{
    public class EOD_Kurs : BaseEntity
    {
        [DatabaseGenerated(DatabaseGeneratedOption.Identity)]
        public long Id { get; set; }

        [StringLength(10)]
        public string OfficeCode { get; set; }

        public DateTime SummaryDate { get; set; }

        [StringLength(8)]
        public string SummaryDateYYYYMMDD { get; set; }

        public decimal RatePl { get; set; } // Selisih Kurs

        public decimal LocalTransPl { get; set; } // Selisih Transaksi Pesan Local

        public decimal OverseasTransPl { get; set; } // Selisih Transaksi Pesan Surat

        /// <summary>
        /// Holds a total rather than deriving one, so whoever writes it must keep it equal to the
        /// sum of the three parts above.
        /// </summary>
        public decimal RateAndAllTransPl { get; set; } // Total Selisih

        public decimal AssetUs { get; set; } // asset yg belum terealiasi

        /// <summary>
        /// CostPl is realized and AssetUs unrealized; they are kept apart so each can be read
        /// alone.
        /// </summary>
        public decimal CostPl { get; set; }    // asset yg sudah terealisasi
    }
}
