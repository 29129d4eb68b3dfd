/*
 * An entity storing a DEBIT total, a CREDIT total and a SELISIH value for each INIT_DATE.
 */
using Dalrilin.DomainModel;
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Dalrilin.Valas.DomainModel.LocalTransaction
{
    public class InitNeracaHistory : BaseEntity
    {
        [DatabaseGenerated(DatabaseGeneratedOption.Identity)]
        public long Id { get; set; }

        public DateTime INIT_DATE { get; set; }

        public decimal DEBIT { get; set; }

        public decimal CREDIT { get; set; }

        /// <summary>
        /// SELISIH is stored and not computed from DEBIT and CREDIT here, so whoever writes the row
        /// has to set it.
        /// </summary>
        public decimal SELISIH { get; set; }
    }
}
