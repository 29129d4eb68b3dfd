/*
 * Header entity for a send or receive movement, with Ref_Type and Ref_Parent_Id references, a
 * required Ref_CouerirId, a unique SentRecv_Code, a type, a DO number, an office and a note. One
 * status record and a list of TrxBN_SentReceiveD lines are linked to it.
 */
using Dalrilin.DomainModel;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Dalrilin.Valas.DomainModel.LocalTransaction
{
    public class TrxBN_SentReceive : BaseEntity
    {
        [DatabaseGenerated(DatabaseGeneratedOption.Identity)]
        public long Id { get; set; }
        public int Ref_Type { get; set; }
        public long Ref_Parent_Id { get; set; }
        [Required]
        public long Ref_CouerirId { get; set; }
        /// <summary>
        /// Required, unique and at most 20 characters; a repeated code fails on insert.
        /// </summary>
        [Required, StringLength(20)]
        [Index(IsUnique = true)]
        public string SentRecv_Code { get; set; }
        public int SentRecv_Type { get; set; }
        public string DO_Number { get; set; }
        public long SentRecv_OfficeId { get; set; }
        public string Note { get; set; }


        public virtual TrxBN_SentReceiveStatus SentRecv_Status { get; set; }
        public virtual IList<TrxBN_SentReceiveD> TrxBN_SentRecvD { get; set; }
    }
}
