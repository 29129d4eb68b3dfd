/*
 * Maps a task assignment detail row for Entity Framework. It pairs a local transaction header id
 * with in and out quantities for one currency and links to its Trx_Local_TaskAssignment through
 * the navigation.
 */
using Dalrilin.DomainModel;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Dalrilin.Valas.DomainModel.LocalTransaction
{
    public class Trx_Local_TaskAssignment_D : BaseEntity
    {
        [DatabaseGenerated(DatabaseGeneratedOption.Identity)]
        public long Id { get; set; }
        /// <summary>
        /// No navigation property accompanies TrxLocalHId, so it is stored as a plain id value.
        /// </summary>
        public long TrxLocalHId {get;set;}
        public decimal QTY_IN {get;set;}
        public decimal QTY_OUT {get;set;}
        public long Ref_CurrId { get; set; }

        [MaxLength(10)]
        public string CurrCode { get; set; }

        public virtual Trx_Local_TaskAssignment TrxLocalTaskAssignment { get; set; }
    }
}
