/*
 * Maps one city of a task assignment for Entity Framework. It is reached from
 * Trx_Local_TaskAssignment through the city collection and points back through
 * TrxLocalTaskAssignment.
 */
using Dalrilin.DomainModel;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Dalrilin.Valas.DomainModel.LocalTransaction
{
    public class Trx_Local_TaskAssignment_City : BaseEntity
    {
        [DatabaseGenerated(DatabaseGeneratedOption.Identity)]
        public long Id { get; set; }

        /// <summary>
        /// Only Ref_CityId is required. City_Code and City_Name are optional, capped at 10 and 100
        /// characters.
        /// </summary>
        [Required]
        public long Ref_CityId { get; set; }

        [MaxLength(10)]
        public string City_Code { get; set; }

        [MaxLength(100)]
        public string City_Name { get; set; }

        public virtual Trx_Local_TaskAssignment TrxLocalTaskAssignment { get; set; }
    }
}
