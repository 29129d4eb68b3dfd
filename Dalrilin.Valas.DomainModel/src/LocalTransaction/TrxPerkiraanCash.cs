/*
 * Stores one cash row with a customer name, a transaction date, an office code, separate debit and
 * credit amounts and notes. The table name follows the context's conventions.
 */
using System;
using System.Data.Entity;
using System.Data.Entity.ModelConfiguration.Conventions;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity.Infrastructure;
using Dalrilin.DomainModel;
using Dalrilin.Valas.DomainModel.LocalTransaction;

namespace Dalrilin.Valas.DomainModel.LocalTransaction
{
    public class TrxPerkiraanCash : BaseEntity
    {
        [DatabaseGenerated(DatabaseGeneratedOption.Identity)]
        public long Id { get; set; }

        public string CustName { get; set; }

        public DateTime TRX_DATE { get; set; }

        /// <summary>
        /// At most 9 characters, a tighter limit than the office codes on the transaction entities.
        /// </summary>
        [StringLength(9)]
        public string OfficeCode { get; set; }

        /// <summary>
        /// Debit and credit are separate non-nullable columns, so a one-sided entry stores 0 in the
        /// other.
        /// </summary>
        public decimal Debet { get; set; }

        public decimal Credit { get; set; }

        public string Notes { get; set; }
    }
}
