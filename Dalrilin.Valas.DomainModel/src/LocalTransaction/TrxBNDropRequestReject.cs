/*
 * Stores one request reject row under its own unique code. It points back to the drop by
 * DropBN_Code and to a detail row by dropBnDetailId, and records the currency, the from and to
 * offices and the real amount. The table name comes from the context's conventions.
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
    public class TrxBNDropRequestReject : BaseEntity
    {
        [DatabaseGenerated(DatabaseGeneratedOption.Identity)]
        public long Id { get; set; }

        /// <summary>
        /// Required and unique: a missing or repeated code fails on save, and more than 25
        /// characters fails length validation.
        /// </summary>
        [StringLength(25), Index(IsUnique = true), Required]
        public string DropBNRequestReject_Code { get; set; }

        [StringLength(25)]
        public string DropBN_Code { get; set; }

        [StringLength(20)]
        public string Curr_Code { get; set; }

        public long dropBnDetailId { get; set; }

        /// <summary>
        /// Each office is kept twice, by id and by code, and the code strings carry no length
        /// limit.
        /// </summary>
        public long OfficeFromId { get; set; }
        public string OfficeFromCode { get; set; }
        public long OfficeToId { get; set; }
        public string OfficeToCode { get; set; }

        public decimal AmountReal { get; set; }

        /// <summary>
        /// Held as a long; its values are not interpreted in this class.
        /// </summary>
        public long StatusRequest { get; set; }
    }
}
