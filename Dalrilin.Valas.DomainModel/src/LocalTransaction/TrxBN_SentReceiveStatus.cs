/*
 * Status record tied to one TrxBN_SentReceive, holding the opener's id, a Status code and a
 * ShiftType.
 */
using Dalrilin.DomainModel;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Dalrilin.Valas.DomainModel.LocalTransaction
{
    public class TrxBN_SentReceiveStatus : BaseEntity
    {
        /// <summary>
        /// Id is not database-generated and must be set before insert.
        /// </summary>
        [DatabaseGenerated(DatabaseGeneratedOption.None)]
        public long Id { get; set; }
        [Required]
        public TrxBN_SentReceive Ref_TrxBNSentRecv { get; set; }

        public long Open_By { get; set; }
        public int Status { get; set; }
        public int ShiftType { get; set; }
    }
}
