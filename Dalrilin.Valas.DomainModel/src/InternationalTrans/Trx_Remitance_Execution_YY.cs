/*
 * Entity Framework row with the same columns, attributes and Trx_Remitance_D navigation as
 * Trx_Remitance_Execution, but without RefRemitanceId. Trx_Remitance_D.TrxRemitanceExecs is typed
 * Trx_Remitance_Execution, so rows of this class are not reached through that collection.
 * Exec_Trans_No has its own unique index on this entity's table, so a number may appear both here
 * and in Trx_Remitance_Execution but only once within this table.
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
    public class Trx_Remitance_Execution_YY : BaseEntity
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
        /// Defaults to false on a new instance.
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
        /// Navigation to a detail line; the detail's own execution collection does not include rows
        /// of this class, so they must be queried directly.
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
        /// Without StringLength these map to unbounded string columns under code-first conventions.
        /// </summary>
        public string OverseasDtl_RefCode { get; set; }
        public string OverseasFeeDtl_RefCode { get; set; }


        /// <summary>
        /// ApprovedBy stays 0 and ApprovedDate stays null until the saving code records an
        /// approval.
        /// </summary>
        public Int64 ApprovedBy { get; set; }
        public DateTime? ApprovedDate { get; set; }
        [StringLength(20)]
        public string ApproveRole { get; set; }
        /// <summary>
        /// IsVoid is an Int32 flag and VoidBy an Int64 id; both read 0 on a row never voided unless
        /// set otherwise.
        /// </summary>
        public Int32 IsVoid { get; set; }
        public Int64 VoidBy { get; set; }
    }
}
