/*
 * Status record tied to one TrxBN_Lent that tracks who opened and approved it, plus approval,
 * Is_LentHO, sent/receive option and status, and overall Status codes.
 */
using Dalrilin.DomainModel;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Dalrilin.Valas.DomainModel.LocalTransaction
{
    public class TrxBN_LentStatus : BaseEntity
    {
        /// <summary>
        /// Id is not generated by the database and must be assigned before insert.
        /// </summary>
        [DatabaseGenerated(DatabaseGeneratedOption.None)]
        public long Id { get; set; }
        [Required]
        public TrxBN_Lent Ref_TrxBNLent { get; set; }

        public long Open_By { get; set; }
        public long Approve_By { get; set; }
        public int Approval_Status { get; set; }
        public int Is_LentHO { get; set; }
        public int SentRecv_Opt { get; set; }
        public int SentRecv_Status { get; set; }
        public int Status { get; set; }

    }
}
