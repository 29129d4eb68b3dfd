/*
 * Maps REF_CITY rows: a database-generated key, a required city code, an optional name, the owning
 * country's id and an integer active flag.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Dalrilin.CommBus.DomainModel
{
    [Table("REF_CITY")]
    public class RefCity: Dalrilin.DomainModel.BaseEntity
    {
        /// <summary>
        /// Generated by the database on insert.
        /// </summary>
        [Column("REF_CITY_ID")]
        [DatabaseGenerated(DatabaseGeneratedOption.Identity)]
        public long RefCityId { get; set; }
        /// <summary>
        /// Validation rejects null, empty and whitespace-only codes, and codes longer than 20
        /// characters.
        /// </summary>
        [Required]
        [Column("CITY_CODE")]
        [StringLength(20)]
        public string CityCode { get; set; }
        [Column("CITY_NAME")]
        [StringLength(100)]
        public string CityName { get; set; }
        /// <summary>
        /// The country the city lies in.
        /// </summary>
        [Column("REF_COUNTRY_ID")]
        public long RefCountryId { get; set; }
        /// <summary>
        /// 1 for an active city, 0 once deleted.
        /// </summary>
        [Column("IS_ACTIVE")]
        public int IsActive { get; set; }
    }
}
