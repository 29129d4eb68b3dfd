/*
 * Entity Framework currency line of a task assignment, held in its
 * TrxInternationalTaskAssignmentDs collection: a currency id and a code of up to 10 characters,
 * with QTY and Edited_QTY stored side by side.
 */
using Dalrilin.DomainModel;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;


namespace Dalrilin.Valas.DomainModel.InternationalTrans
{
    public class Trx_International_TaskAssignment_D :  BaseEntity
    {
        [DatabaseGenerated(DatabaseGeneratedOption.Identity)]
        public long Id { get; set; }
        public decimal QTY { get; set; }
        public decimal Edited_QTY { get; set; }
        public long Ref_CurrId { get; set;}
        [MaxLength(10)]
        public string CurrCode { get; set;}
        [StringLength(10)]
        public string CompanyName { get; set; }
        public virtual Trx_International_TaskAssignment TrxInternationalTaskAssignment { get; set; }
    }
}
