using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Dalrilin.CommBus.DomainModel
{
    [Table("REF_COUNTRY")]
    public class RefCountry: Dalrilin.DomainModel.BaseEntity
    {
        /// <summary>
        /// A country code is required and capped at twenty characters when saving.
        /// </summary>
        [Required]
        [Column("COUNTRY_CODE")]
        [StringLength(20)]
        public string CountryCode { get; set; }
    }
}
