using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Dalrilin.CommBus.DomainModel
{
    [Table("REF_CITY")]
    public class RefCity: Dalrilin.DomainModel.BaseEntity
    {
        /// <summary>
        /// A city code must be present and at most twenty characters, or validation fails on save.
        /// </summary>
        [Required]
        [Column("CITY_CODE")]
        [StringLength(20)]
        public string CityCode { get; set; }
    }
}
