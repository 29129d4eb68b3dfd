using System.ComponentModel.DataAnnotations.Schema;
using Dalrilin.DomainModel;

namespace Dalrilin.Valas.DomainModel.LocalTransaction
{
    /// <summary>
    /// Buy-back transaction table of the context; no code reads its columns.
    /// </summary>
    public class Trx_BuyBack : BaseEntity
    {
        [DatabaseGenerated(DatabaseGeneratedOption.Identity)]
        public long Id { get; set; }
    }
}
