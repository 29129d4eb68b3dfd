/*
 * An entity holding a reference transaction code and notes of up to 50 characters each. It has no
 * Table attribute, so its table name follows convention while its columns are named explicitly.
 */
using Dalrilin.DomainModel;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Dalrilin.Valas.DomainModel
{
    public class TRX_IS_OPEN : BaseEntity
    {
        [Column("Id")]
        [DatabaseGenerated(DatabaseGeneratedOption.Identity)]
        public long Id { get; set; }

        [StringLength(50)]
        [Column("REF_TRANS_CODE")]
        public string REF_TRANS_CODE { get; set; }

        [StringLength(50)]
        [Column("NOTES")]
        public string NOTES { get; set; }
    }
}
