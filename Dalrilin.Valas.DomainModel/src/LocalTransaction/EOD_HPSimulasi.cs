/*
 * An entity storing a total for a CIF, with its name and alias, for each company, office, summary
 * date and EODType. It also keeps the date of the last transaction when there is one.
 */
using Dalrilin.DomainModel;
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Dalrilin.Valas.DomainModel.LocalTransaction
{
    public class EOD_HPSimulasi : BaseEntity
    {
        [DatabaseGenerated(DatabaseGeneratedOption.Identity)]
        public long Id { get; set; }

        [StringLength(10)]
        public string CompanyName { get; set; }

        /// <summary>
        /// EODType is a bare int, so the values it takes are decided by the code that writes these
        /// rows.
        /// </summary>
        public int EODType { get; set; }

        [StringLength(10)]
        public string OfficeCode { get; set; }

        public DateTime SummaryDate { get; set; }

        [StringLength(8)]
        public string SummaryDateYYYYMMDD { get; set; }

        [StringLength(15)]
        public string CIF { get; set; }

        [StringLength(200)]
        public string Nama { get; set; }

        [StringLength(200)]
        public string Alias { get; set; }

        public decimal Total { get; set; }

        /// <summary>
        /// LastTransDate is nullable, so a row can exist for a CIF that has no last transaction
        /// date.
        /// </summary>
        public DateTime? LastTransDate { get; set; }
    }
}
