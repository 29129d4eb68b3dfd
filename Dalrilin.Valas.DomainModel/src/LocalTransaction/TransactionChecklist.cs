/*
 * An entity that marks a local transaction, referenced by RefTrxLocalHId, as checked, and stores
 * its source and payment type as text of up to 180 characters.
 */
using Dalrilin.DomainModel;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Dalrilin.Valas.DomainModel.LocalTransaction
{
    public class TransactionChecklist : BaseEntity
    {
        [DatabaseGenerated(DatabaseGeneratedOption.Identity)]
        public long Id { get; set; }

        /// <summary>
        /// RefTrxLocalHId is a bare long with no foreign key attribute.
        /// </summary>
        public long RefTrxLocalHId { get; set; }

        public bool IS_CHECK { get; set; }

        [StringLength(180)]
        public string SOURCE { get; set; }

        [StringLength(180)]
        public string PAYMENT_TYPE { get; set; }

    }
}
