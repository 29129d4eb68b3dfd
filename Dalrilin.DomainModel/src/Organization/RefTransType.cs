using System.ComponentModel.DataAnnotations.Schema;

namespace Dalrilin.DomainModel.Organization
{
    /// <summary>
    /// A transaction type; only active ones are offered (RefTransTypeRepository).
    /// </summary>
    [Table("REF_TRANS_TYPE")]
    public class RefTransType : BaseEntity
    {
        [Column("REF_TRANS_TYPE_ID")]
        [DatabaseGenerated(DatabaseGeneratedOption.Identity)]
        public long RefTransTypeId { get; set; }

        [Column("IS_ACTIVE")]
        public bool IsActive { get; set; }
    }
}
