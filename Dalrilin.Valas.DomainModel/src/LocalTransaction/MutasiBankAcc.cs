/*
 * Entity for one bank-account movement row in table MUTASI_BANK_ACC. Each row records the date,
 * bank code and account, a description, the branch, the amount with its debit/credit flag and the
 * resulting balance. Most fields map to explicit upper-case columns.
 */
using Dalrilin.DomainModel;
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Dalrilin.Valas.DomainModel.LocalTransaction
{
    [Table("MUTASI_BANK_ACC")]
    public class MutasiBankAcc : BaseEntity
    {
        [Column("MUTASI_BANK_ACC_ID")]
        [DatabaseGenerated(DatabaseGeneratedOption.Identity)]
        public long MutasiBankAccId { get; set; }
        [Column("TRX_DT")]
        public DateTime TrxDt { get; set; }
        [Column("BANK_CODE")]
        [StringLength(10)]
        public string BankCode { get; set; }
        [Column("BANK_ACC")]
        [StringLength(100)]
        public string BankAcc { get; set; }
        /// <summary>
        /// DESC is an SQL keyword, so hand-written SQL against this table must quote this column
        /// name.
        /// </summary>
        [Column("DESC")]
        [StringLength(400)]
        public string Desc { get; set; }
        [Column("BRANCH")]
        [StringLength(100)]
        public string Branch { get; set; }
        [Column("AMOUNT")]
        public decimal Amount { get; set; }
        [Column("DBCR")]
        [StringLength(2)]
        public string DbCr { get; set; }
        [Column("BALANCE")]
        public decimal Balance { get; set; }
        /// <summary>
        /// Unlike the fields above, these two carry no Column attribute, so no explicit column name
        /// is set for them here.
        /// </summary>
        public long ref_id { get; set; }
        [StringLength(10)]
        public string CompanyName { get; set; }
    }
}
