/*
 * Maps REF_COUNTRY rows: a database-generated key, a required country code, an optional name and
 * an integer active flag; REF_CITY rows point here through their REF_COUNTRY_ID.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Dalrilin.CommBus.DomainModel
{
    [Table("REF_COUNTRY")]
    public class RefCountry: Dalrilin.DomainModel.BaseEntity
    {
        [Column("REF_COUNTRY_ID")]
        [DatabaseGenerated(DatabaseGeneratedOption.Identity)]
        public long RefCountryId { get; set; }
        /// <summary>
        /// Country codes must be non-empty and no longer than 20 characters to pass validation.
        /// </summary>
        [Required]
        [Column("COUNTRY_CODE")]
        [StringLength(20)]
        public string CountryCode { get; set; }
        [Column("COUNTRY_NAME")]
        [StringLength(100)]
        public string CountryName { get; set; }
        /// <summary>
        /// 1 for an active country, 0 once deleted.
        /// </summary>
        [Column("IS_ACTIVE")]
        public int IsActive { get; set; }
    }
}
