/*
 * Status record tied to one TrxBNDrop that holds its approval and transaction status codes and the
 * opening user's id.
 */
using Dalrilin.DomainModel;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Dalrilin.Valas.DomainModel.LocalTransaction
{
    public class TrxBNDropStatus : BaseEntity
    {
        /// <summary>
        /// Id is not database-generated, so it must be set before insert.
        /// </summary>
        [DatabaseGenerated(DatabaseGeneratedOption.None)]
        public long Id { get; set; }
        [Required()]
        public TrxBNDrop Ref_TrxBNDrop { get; set; }

        public int Approval_Status { get; set; }
        public int Trx_Status { get; set; }
        public long Open_By { get; set; }  
    }
}
