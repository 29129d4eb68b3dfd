/*
 * Maps REF_ID_TYPE rows to a database-generated key, an optional code of up to 20 characters and a
 * description of up to 100.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Dalrilin.CommBus.DomainModel;

namespace Dalrilin.CommBus.DomainModel
{
    [Table("REF_ID_TYPE")]
    public class RefIdType : Dalrilin.DomainModel.BaseEntity
    {
        [Column("REF_ID_TYPE_ID")]
        [DatabaseGenerated(DatabaseGeneratedOption.Identity)]
        public long RefIdTypeId { get; set; }
        /// <summary>
        /// Not Required, unlike the bank, city and country codes, so null passes validation.
        /// </summary>
        [Column("ID_TYPE_CODE")]
        [StringLength(20)]
        public string IdTypeCode { get; set; }
        [Column("DESC")]
        [StringLength(100)]
        public string Desc { get; set; }
    }
}
