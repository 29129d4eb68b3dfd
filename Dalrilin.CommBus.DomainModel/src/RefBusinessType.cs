/*
 * Maps REF_BUSINESS_TYPE rows to a database-generated key and an optional description of at most
 * 100 characters.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Dalrilin.CommBus.DomainModel;

namespace Dalrilin.CommBus.DomainModel
{
    [Table("REF_BUSINESS_TYPE")]
    public class RefBusinessType : Dalrilin.DomainModel.BaseEntity
    {
        [Column("REF_BUSINESS_TYPE_ID")]
        [DatabaseGenerated(DatabaseGeneratedOption.Identity)]
        public long RefBusinessTypeId { get; set; }
        /// <summary>
        /// The column is named DESC, which is an SQL keyword.
        /// </summary>
        [Column("DESC")]
        [StringLength(100)]
        public string Desc { get; set; }
    }
}
