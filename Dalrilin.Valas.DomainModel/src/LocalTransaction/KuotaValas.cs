/*
 * Maps one currency quantity to table Trx_KuotaValas, tagged with a transaction type code and a
 * company name. It carries both a plain reference id in column TRX_REF_ID and a navigation
 * property to a TrxLocalH.
 */
using System.Data.Entity;
using System.Data.Entity.ModelConfiguration.Conventions;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity.Infrastructure;
using Dalrilin.DomainModel;
using Dalrilin.Valas.DomainModel.LocalTransaction;

namespace Dalrilin.Valas.DomainModel.LocalTransaction
{
    [Table("Trx_KuotaValas")]
    public class KuotaValas : BaseEntity
    {
        [Column("Id")]
        [DatabaseGenerated(DatabaseGeneratedOption.Identity)]
        public long Id { get; set; }

        [Column("TRX_REF_ID")]
        public long TrxLocalHId { get; set; }

        [Column("TRX_TYPE_CODE")]
        public string TrxTypeCode { get; set; }

        /// <summary>
        /// The 20-character limit matches CurrCode in TrxLocalDRefTrans, so codes copied from
        /// detail lines fit.
        /// </summary>
        [Column("CURR_CODE"), StringLength(20)]
        public string CurrCode { get; set; }

        public decimal QTY { get; set; }

        /// <summary>
        /// Virtual, so Entity Framework can load the related TrxLocalH on first access through a
        /// proxy instead of with the row.
        /// </summary>
        public virtual TrxLocalH TrxKuotaValas { get; set; }

        /// <summary>
        /// Ten characters at most, the same limit as CompanyName on the transaction header and
        /// adjustment entities.
        /// </summary>
        [StringLength(10)]
        public string CompanyName { get; set; }

    }
}
