/*
 * Detail line of a TrxBNDrop that moves Mutation_Value of one currency between the Ref_From_Id and
 * Ref_To_Id references.
 */
using Dalrilin.DomainModel;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Dalrilin.Valas.DomainModel.LocalTransaction
{
    public class TrxBNDropD : BaseEntity
    {
        [DatabaseGenerated(DatabaseGeneratedOption.Identity)]

        public long Id { get; set; }
        /// <summary>
        /// This name is the TrxBNDrop navigation's name plus Id, so EF treats it as that parent's
        /// foreign key by convention.
        /// </summary>
        public long TrxBNDropId { get; set; }

        [Required()]
        public long Ref_From_Id { get; set; }
        [Required()]
        public long Ref_To_Id { get; set; }

        [StringLength(20)]
        public string Curr_Code { get; set; }

        public decimal Mutation_Value { get; set; }

        public virtual TrxBNDrop TrxBNDrop { get; set; }

    }
}
