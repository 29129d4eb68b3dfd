/*
 * Stores a quantity and balance for one denomination (Pecahan) of a currency at an office.
 */
using Dalrilin.DomainModel;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Dalrilin.Valas.DomainModel.LocalTransaction
{
    public class TrxPecahanValas : BaseEntity
    {
        [DatabaseGenerated(DatabaseGeneratedOption.Identity)]
        public long Id { get; set; }

        [StringLength(10)]
        public string OfficeCode { get; set; }

        [StringLength(20)]
        public string CurrCode { get; set; } //Curr_Code

        public string Pecahan { get; set; }

        /// <summary>
        /// Qty and Balance are both decimals that the class sets independently.
        /// </summary>
        public decimal Qty { get; set; }

        public decimal Balance { get; set; }

        public string Notes { get; set; }
    }//end-TrxPecahanValas
}
