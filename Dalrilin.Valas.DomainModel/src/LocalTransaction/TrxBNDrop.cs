/*
 * Header entity for a BN drop request from Office_From_Id to Office_To_Id, with a reference
 * office, a note, a print marker and an invoice number. One TrxBNDropStatus record and a
 * collection of TrxBNDropD lines hang off it through virtual navigation properties.
 */
using Dalrilin.DomainModel;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Dalrilin.Valas.DomainModel.LocalTransaction
{
    public class TrxBNDrop : BaseEntity
    {
        [DatabaseGenerated(DatabaseGeneratedOption.Identity)]

        public long Id { get; set; }
        /// <summary>
        /// The unique index makes an insert fail when another row already has the same
        /// RequestDropBN_Code, so codes must be generated without repeats.
        /// </summary>
        [Required()]
        [Index(IsUnique = true)]
        [StringLength(25)]
        public string RequestDropBN_Code { get; set; }
        /// <summary>
        /// Required on a long adds no check beyond the type: an unset value is 0 and still passes.
        /// </summary>
        [Required()]
        public long Office_From_Id { get; set; }
        [Required()]
        public long Office_To_Id { get; set; }
        public long Ref_Office_Id{ get; set; }

        [StringLength(4000)]
        public string Note { get; set; }
        public long IsPrint { get; set; }

        [StringLength(25)]
        public string InvoiceNumber { get; set; }

        public virtual TrxBNDropStatus TrxBNDropStatus { get; set; }
        public virtual ICollection<TrxBNDropD> TrxBNDropDs { get; set; }

        [StringLength(10)]
        public string CompanyName { get; set; }
    }
}
