/*
 * Entity Framework row recording one execution of a remittance detail line. It holds the executed
 * quantity and fees, beneficiary and partner details, the requesting office, user and role, and
 * approval and void markers. It hangs off a Trx_Remitance_D through TrxRemitanceD. Remitance_Id
 * and RefRemitanceId are plain Int64 columns with no navigation property of their own.
 * Exec_Trans_No carries a unique index, so saving two executions with the same number fails at the
 * database.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity.Spatial;
using Dalrilin.DomainModel;

namespace Dalrilin.Valas.DomainModel.InternationalTrans
{
    /// <summary>
    /// TRX_REMITANCE_EXECUTION
    /// </summary>
    public class Trx_Remitance_Execution : BaseEntity
    {
        [DatabaseGenerated(DatabaseGeneratedOption.Identity)]
        public Int64 Id { get; set; }

        /// <summary>
        /// EXEC_TRANSACTION_NO
        /// </summary>
        [StringLength(36)]
        [Index(IsUnique = true)]
        [Required]
        public string Exec_Trans_No { get; set; }

        /// <summary>
        /// QUANTITY
        /// </summary>
        public decimal Exec_QTY { get; set; }

        /// <summary>
        /// VALAS_FEE
        /// </summary>
        public decimal Exec_FEE_Valas { get; set; }

        /// <summary>
        /// REMITANCE_FEE
        /// </summary>
        public decimal Exec_FEE { get; set; }

        [StringLength(50)]
        public string BenfAcc { get; set; }
        [StringLength(50)]
        public string AccName { get; set; }
        public Int64 CountryId { get; set; }
        [StringLength(50)]
        public string CountryName { get; set; }
        [StringLength(50)]
        public string BankName { get; set; }
        public Int32 PartnerType { get; set; }
        public Int64 PartnerId { get; set; }
        [StringLength(50)]
        public string PartnerName { get; set; }
        [StringLength(500)]
        public string Note { get; set; }
        /// <summary>
        /// Defaults to false, so a new execution starts unconfirmed unless the caller sets it.
        /// </summary>
        public bool Has_Confirm { get; set; }

        /// <summary>
        /// USER_OFFICE_ID
        /// </summary>
        [Required]
        public Int64 Req_OfficeId { get; set; }

        /// <summary>
        /// USER_OFFICE_CODE
        /// </summary>
        [Required]
        [StringLength(20)]
        public string Req_OfficeCode { get; set; }

        /// <summary>
        /// TELLER_ID
        /// </summary>
        [Required]
        public Int64 Req_UserId { get; set; }

        /// <summary>
        /// TELLER_ID
        /// </summary>
        [Required]
        [StringLength(60)]
        public string Req_UserName { get; set; }

        /// <summary>
        /// USER_ROLE_ID
        /// </summary>
        [Required]
        public Int64 Req_RoleId { get; set; }

        /// <summary>
        /// USER_ROLE
        /// </summary>
        [Required]
        [StringLength(60)]
        public string Req_RoleName { get; set; }
        /// <summary>
        /// Virtual navigation to the owning detail line; it is null on a new instance until
        /// assigned or loaded.
        /// </summary>
        public virtual Trx_Remitance_D TrxRemitanceD { get; set; }

        /// <summary>
        /// 23-11- 2020
        /// </summary>
        public Int64 Remitance_Id { get; set; }


        /// <summary>
        /// 3-11-2020
        /// FROM MUTUAL
        /// </summary>
        [StringLength(30)]
        public string PaymentNo { get; set; }// monetary.
        /// <summary>
        /// These have no StringLength, so under Entity Framework code-first conventions they map to
        /// unbounded string columns.
        /// </summary>
        public string OverseasDtl_RefCode { get; set; }
        public string OverseasFeeDtl_RefCode { get; set; }


        /// <summary>
        /// ApprovedDate is nullable while ApprovedBy is not, so a row never approved has ApprovedBy
        /// 0 and ApprovedDate null unless the saving code sets them.
        /// </summary>
        public Int64 ApprovedBy { get; set; }
        public DateTime? ApprovedDate { get; set; }
        [StringLength(20)]
        public string ApproveRole { get; set; }
        /// <summary>
        /// An Int32 here, whereas Trx_Remitance_Request.IsVoid is a bool, so queries over the two
        /// compare against different types.
        /// </summary>
        public Int32 IsVoid { get; set; }
        public Int64 VoidBy { get; set; }

        public Int64 RefRemitanceId { get; set; }

    }
}
