/*
 * Stores one end-of-day foreign-currency recap row for a CIF, currency and office: a
 * database-generated Int64 key, ten decimal balances and two date strings. It derives from
 * BaseEntity, and its attributes mark the three codes and both dates as required and cap their
 * lengths for validation and column mapping.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Dalrilin.DomainModel;

namespace Dalrilin.CommBus.ACCMT.DomainModel
{
    public class EOD_RekapValas : BaseEntity
    {
        [DatabaseGenerated(DatabaseGeneratedOption.Identity)]
        public Int64 Id { get; set; }

        [Required, StringLength(7)]
        public String CIF_Number { get; set; }

        [Required, StringLength(20)]
        public String Curr_Code { get; set; }

        [Required, StringLength(30)]
        public String Office_Code { get; set; }
        
        public Decimal REKAP { get; set; }
        public Decimal LAST_REKAP { get; set; }
        public Decimal CASH { get; set; }
        public Decimal OTW_STOCK { get; set; }
        public Decimal HUTANG_HO { get; set; }
        public Decimal OTW_STOCKHO { get; set; }
        public Decimal HUTANG_PIUTANG_EKS { get; set; }

        public Decimal AGENT_BALANCE { get; set; }
        public Decimal RANGER_BALANCE { get; set; }
        public Decimal TT_BALANCE { get; set; }

        /// <summary>
        /// Both date strings are required and capped at eight characters; StringLength checks only
        /// the length, so the date layout itself is not validated here.
        /// </summary>
        [Required, StringLength(8)]
        public String FormatDate_Rekap { get; set; }

        [Required, StringLength(8)]
        public String FormatDate_LastRekap { get; set; }

    }
}
