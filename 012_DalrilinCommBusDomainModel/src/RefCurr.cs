using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Dalrilin.CommBus.DomainModel;

namespace Dalrilin.CommBus.DomainModel
{
    [Table("REF_CURR")]
    public class RefCurr : Dalrilin.DomainModel.BaseEntity
    {

        /// <summary>
        /// The currency code is required and limited to twenty characters; longer values fail
        /// validation on save.
        /// </summary>
        [Required]
        [Column("CURR_CODE")]
        [StringLength(20)]
        public string CurrCode { get; set; }
    }
}
