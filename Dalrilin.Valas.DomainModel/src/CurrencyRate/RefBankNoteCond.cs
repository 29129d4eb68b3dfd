using System.ComponentModel.DataAnnotations.Schema;
using Dalrilin.DomainModel;

namespace Dalrilin.Valas.DomainModel.CurrencyRate
{
    /// <summary>
    /// Reference bank-note condition (e.g. a note's physical state) that rates are discounted by.
    /// </summary>
    public class RefBankNoteCond : BaseEntity
    {
        [DatabaseGenerated(DatabaseGeneratedOption.Identity)]
        public long RefBankNoteCondId { get; set; }

        public string Desc { get; set; }

        public bool IsActive { get; set; }
    }
}
