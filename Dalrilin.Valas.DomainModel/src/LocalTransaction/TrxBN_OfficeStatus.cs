/*
 * Status record tied to one TrxBN_Office, holding opener and approver ids, approval, Is_TransHO,
 * sent/receive and overall status codes, and void request and void flags.
 */
using Dalrilin.DomainModel;
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Dalrilin.Valas.DomainModel.LocalTransaction
{
    public class TrxBN_OfficeStatus : BaseEntity
    {
        /// <summary>
        /// Id is not database-generated and must be set before insert.
        /// </summary>
        [DatabaseGenerated(DatabaseGeneratedOption.None)]
        public long Id { get; set; }
        [Required]
        public TrxBN_Office Ref_TrxBNOFC { get; set; }

        public long Open_By { get; set; }
        public long Approve_By { get; set; }
        public int Approval_Status { get; set; }
        public int Is_TransHO { get; set; }
        public int SentRecv_Opt { get; set; }
        public int SentRecv_Status { get; set; }
        public int Status { get; set; }

        /// <summary>
        /// The property names differ from the mapped column names, so raw SQL must use
        /// IS_REQUEST_VOID and IS_VOID.
        /// </summary>
        [Column("IS_REQUEST_VOID")]
        public Boolean IsRequsetVoid { get; set; }

        [Column("IS_VOID")]
        public Boolean IsVoid { get; set; }
    }
}
