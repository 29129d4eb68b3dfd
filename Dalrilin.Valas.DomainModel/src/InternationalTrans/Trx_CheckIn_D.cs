/*
 * Entity Framework line of a check-in for one currency, identified by Ref_CurrId and a required
 * CurrCode of up to 20 characters, with QTY, Recv_QTY and an integer IsAdded, linked back through
 * TrxCheckIn.
 */
using Dalrilin.DomainModel;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Dalrilin.Valas.DomainModel.InternationalTrans
{
    public class Trx_CheckIn_D : BaseEntity
    {
        [DatabaseGenerated(DatabaseGeneratedOption.Identity)]
        public long Id { get; set; }
        public decimal QTY { get; set; }
        public decimal Recv_QTY { get; set; }
        public int IsAdded { get; set; }
        public long Ref_CurrId { get; set; }
        [StringLength(20)]
        [Required]
        public string CurrCode { get; set; }
        public virtual Trx_CheckIn TrxCheckIn { get; set;}
    }
}
