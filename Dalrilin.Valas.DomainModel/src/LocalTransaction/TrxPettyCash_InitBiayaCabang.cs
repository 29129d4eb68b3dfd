/*
 * Holds an initial branch-cost amount for a customer, identified by CIF number and name, with an
 * int active flag.
 */
using Dalrilin.DomainModel;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Dalrilin.Valas.DomainModel.LocalTransaction
{
    public class TrxPettyCash_InitBiayaCabang : BaseEntity
    {
        [DatabaseGenerated(DatabaseGeneratedOption.Identity)]
        public long Id { get; set; }
        [StringLength(25)]
        public string CIF_Number { get; set; }
        public string CustName { get; set; }
        public decimal Amount { get; set; }
        public int IsActive { get; set; }
    }
}
