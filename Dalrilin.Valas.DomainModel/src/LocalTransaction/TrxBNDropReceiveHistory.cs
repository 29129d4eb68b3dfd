/*
 * Stores one history row tied to a drop by DropBN_Code and ParentId, with an office code, source
 * and target office codes, a currency, a receive type, a note and four decimal amounts. With no
 * Table attribute, the table name follows the context's naming conventions.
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
    public class TrxBNDropReceiveHistory : BaseEntity
    {
        [DatabaseGenerated(DatabaseGeneratedOption.Identity)]
        public long Id { get; set; }

        /// <summary>
        /// Required and under a unique index, so a save with a missing code, or with a code another
        /// row already has, fails.
        /// </summary>
        [StringLength(25), Index(IsUnique = true), Required]
        public string DropBNHistory_Code { get; set; }

        [StringLength(4000)]
        public string Note { get; set; }

        [StringLength(50)]
        public string OfficeCode { get; set; }

        [StringLength(20)]
        public string CurrCode { get; set; }

        /// <summary>
        /// The from and to office codes allow 10 characters, while OfficeCode above allows 50.
        /// </summary>
        [StringLength(10)]
        public string OfficeCodeFrom { get; set; }

        [StringLength(10)]
        public string OfficeCodeTo { get; set; }

        [StringLength(10)]
        public string ReceiveType { get; set; }

        /// <summary>
        /// Non-nullable decimals, so each of the four amounts is always stored; one left unset
        /// saves as 0.
        /// </summary>
        public decimal AmountReal { get; set; }

        public decimal AmountSentReceive { get; set; }

        public decimal AmountReceive { get; set; }

        public decimal AmountReject { get; set; }

        public string DropBN_Code { get; set; }

        /// <summary>
        /// A long rather than long?, so an unset parent saves as 0, not NULL.
        /// </summary>
        public long ParentId { get; set; }
    }
}
