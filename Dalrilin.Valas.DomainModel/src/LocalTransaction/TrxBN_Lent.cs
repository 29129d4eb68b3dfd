/*
 * Entity for a BN lending transaction with a unique BN_Lent_Code, source and target account and
 * office ids, the receiving customer, and the currency and Amount. It also carries Lent_Type,
 * Loan_From and RE_ID values and links to one TrxBN_LentStatus record.
 */
using Dalrilin.DomainModel;
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Dalrilin.Valas.DomainModel.LocalTransaction
{
    public class TrxBN_Lent : BaseEntity
    {
        [DatabaseGenerated(DatabaseGeneratedOption.Identity)]
        public long Id { get; set; }

        /// <summary>
        /// Must be present and unique; a duplicate code fails on insert.
        /// </summary>
        [Required(), StringLength(25)]
        [Index(IsUnique = true)]
        public string BN_Lent_Code { get; set; }

        [Required]
        public long Ref_Acc_From_Id { get; set; }
        [Required]
        public long Office_From_Id { get; set; }
        [Required]
        public long Ref_Acc_To_Id { get; set; }
        [Required]
        public long Office_To_Id { get; set; }

        [Required]
        public long Cust_To_Id { get; set; }

        [StringLength(20)]
        public string Curr_Code { get; set; }
        public decimal Amount { get; set; }
        [Required]
        public int Lent_Type { get; set; }

        /// <summary>
        /// The status lives in its own entity, whose required back-reference ties it to this row.
        /// </summary>
        public virtual TrxBN_LentStatus TrxBNLentStatus { get; set; }
        public int Loan_From { get; set; }

        [StringLength(10)]
        public string CompanyName { get; set; }

        public long RE_ID { get; set; }
    }
}
