using System.ComponentModel.DataAnnotations.Schema;
using Dalrilin.DomainModel;

namespace Dalrilin.Valas.DomainModel.LocalTransaction
{
    /// <summary>
    /// Petty cash header that TrxPettyCashD rows point to through TrxPettyCashHId; no code reads its columns.
    /// </summary>
    public class TrxPettyCashH : BaseEntity
    {
        [DatabaseGenerated(DatabaseGeneratedOption.Identity)]
        public long Id { get; set; }
    }
}
