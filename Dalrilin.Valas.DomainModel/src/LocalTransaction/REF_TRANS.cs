/*
 * An entity mapped to the REF_TRANS table that holds only an identity key and a transaction number
 * of up to 50 characters.
 */
using Dalrilin.DomainModel;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Dalrilin.Valas.DomainModel.LocalTransaction
{
    [Table("REF_TRANS")]
    public class REF_TRANS : BaseEntity
    {
        [Column("Id")]
        [DatabaseGenerated(DatabaseGeneratedOption.Identity)]
        public long Id { get; set; }

        [StringLength(50)]
        [Column("TRX_NO")]
        public string TRX_NO { get; set; }
    }
}
