/*
 * Maps the same petty-cash transaction columns as TrxPettyCash, covering cash book, number, type,
 * date, amount, currency, CIF, office, approval and account ids. It leaves out NeracaOfficeFrom
 * and the TrxPettyCashInputId reference.
 */
using Dalrilin.DomainModel;
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Dalrilin.Valas.DomainModel.LocalTransaction
{
    public class TrxPettyCashNon : BaseEntity
    {
        [DatabaseGenerated(DatabaseGeneratedOption.Identity)]
        public long Id { get; set; }
        public long BukuKasId { get; set; }
        [StringLength(25)]
        public string TRX_NO { get; set; }
        public string TRX_TYPE { get; set; }
        public DateTime TRX_DATE { get; set; }
        public string NOTE { get; set; }
        public decimal AMOUNT { get; set; }
        public string CURR { get; set; }
        public string CIF_Number { get; set; }
        /// <summary>
        /// Mapped to column OFFICE_CODE and limited to 10 characters.
        /// </summary>
        [Column("OFFICE_CODE")]
        [StringLength(10)]
        public string OFFICE_CODE { get; set; }
        public long INPUT_BY { get; set; }
        /// <summary>
        /// Approval is stored as an int and is set independently of the approver id and date.
        /// </summary>
        public int IS_APPROVED { get; set; }
        public long APPROVED_BY { get; set; }
        public DateTime? APPROVE_DATE { get; set; }
        public long ACC_TYPE_ID { get; set; }
        public long SUBACCOUNT_TYPE_ID { get; set; }
        public string BANK_NAME { get; set; }
        public long CP_TYPE_ID { get; set; }
        [StringLength(10)]
        public string CompanyName { get; set; }
    }
}
