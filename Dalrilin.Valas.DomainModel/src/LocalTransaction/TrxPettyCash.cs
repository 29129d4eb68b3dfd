/*
 * Maps a petty-cash transaction tied to a cash book (BukuKasId). It carries number, type, date,
 * amount, currency, CIF and office, who entered and approved it, and the account, sub-account and
 * counterparty-type ids.
 */
using Dalrilin.DomainModel;
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Dalrilin.Valas.DomainModel.LocalTransaction
{
    public class TrxPettyCash : BaseEntity
    {
        [DatabaseGenerated(DatabaseGeneratedOption.Identity)]
        public long Id { get; set; }
        public long BukuKasId { get; set; }
        /// <summary>
        /// The transaction number is limited to 25 characters but has no unique index.
        /// </summary>
        [StringLength(25)]
        public string TRX_NO { get; set; }
        public string TRX_TYPE { get; set; }
        public DateTime TRX_DATE { get; set; }
        public string NOTE { get; set; }
        public decimal AMOUNT { get; set; }
        public string CURR { get; set; }
        public string CIF_Number { get; set; }
        /// <summary>
        /// Explicitly mapped to column OFFICE_CODE, with a 10-character limit.
        /// </summary>
        [Column("OFFICE_CODE")]
        [StringLength(10)]
        public string OFFICE_CODE { get; set; }
        public long INPUT_BY { get; set; }
        /// <summary>
        /// Approval is an int with a non-nullable approver id, while APPROVE_DATE is nullable, so
        /// an unapproved row still stores an approver value.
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


        /// <summary>
        /// For DB Neraca Project
        /// merepresentasikan OFFICE_CODE asal dari transaksi Petty Cash
        /// </summary>
        [Column("NERACA_OFFICE_FROM")]
        [StringLength(10)]
        public string NeracaOfficeFrom { get; set; }

        public long TrxPettyCashInputId { get; set; } // reference to TrxPettyCashInput (request) id;
    }
}
