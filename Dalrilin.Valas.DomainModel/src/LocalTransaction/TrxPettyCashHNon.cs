using System.ComponentModel.DataAnnotations.Schema;
using Dalrilin.DomainModel;

namespace Dalrilin.Valas.DomainModel.LocalTransaction
{
    /// <summary>
    /// Header of the non-cash petty cash rows (TrxPettyCashDNon); no code reads its columns.
    /// </summary>
    public class TrxPettyCashHNon : BaseEntity
    {
        [DatabaseGenerated(DatabaseGeneratedOption.Identity)]
        public long Id { get; set; }
    }
}
