/*
 * Detail line of a TrxBN_SentReceive, holding a code, a required Ref_Id, currency,
 * Amount_SentRecv, Rate and Amount, CondBN as text and as an id, and a note.
 */
using Dalrilin.DomainModel;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Dalrilin.Valas.DomainModel.LocalTransaction
{
    public class TrxBN_SentReceiveD : BaseEntity
    {
        [DatabaseGenerated(DatabaseGeneratedOption.Identity)]
        public long Id { get; set; }

        /// <summary>
        /// This field has the header code's length but no index or foreign key, so nothing here
        /// forces it to match the header.
        /// </summary>
        [Required, StringLength(20)]
        public string SentRecv_Code { get; set; }

        [Required]
        public long Ref_Id { get; set; }
        [StringLength(20)]
        public string Curr_Code { get; set; }

        public decimal Amount_SentRecv { get; set; }
        public decimal Rate { get; set; }
        public decimal Amount { get; set; }

        /// <summary>
        /// The text and the id sit side by side, and nothing here keeps them in step.
        /// </summary>
        public string CondBN { get; set; }
        public long CondBN_Id { get; set; }
        public string Note { get; set; }


        public virtual TrxBN_SentReceive TrxBN_SentRecv { get; set; }
    }
}
