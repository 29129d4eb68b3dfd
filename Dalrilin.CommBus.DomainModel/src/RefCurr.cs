using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Dalrilin.CommBus.DomainModel;

namespace Dalrilin.CommBus.DomainModel
{
    [Table("REF_CURR")]
    public class RefCurr : Dalrilin.DomainModel.BaseEntity
    {
        [Column("REF_CURR_ID")]
        [DatabaseGenerated(DatabaseGeneratedOption.Identity)]
        public long RefCurrId { get; set; }

        /// <summary>
        /// The currency code is required and limited to twenty characters; longer values fail
        /// validation on save.
        /// </summary>
        [Required]
        [Column("CURR_CODE")]
        [StringLength(20)]
        public string CurrCode { get; set; }
        [Column("CURR_NAME")]
        [StringLength(100)]
        public string CurrName { get; set; }
        /// <summary>
        /// The country the currency belongs to; none for currencies added without one.
        /// </summary>
        [Column("REF_COUNTRY_ID")]
        public long? Ref_CountryId { get; set; }
        /// <summary>
        /// "1" for an active currency.
        /// </summary>
        [Column("IS_ACTIVE")]
        [StringLength(1)]
        public string IsActive { get; set; }
    }
}
