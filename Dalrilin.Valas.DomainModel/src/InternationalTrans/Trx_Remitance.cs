/*
 * Entity Framework header entity for a remittance transaction. It records the type, number, date,
 * agent, customer, requesting office, user and role, and a note. It owns a collection of
 * Trx_Remitance_D detail lines and links to one Trx_Remitance_Status row. Detail lines point back
 * through their TrxRemitance property, and each detail owns its Trx_Remitance_Execution rows, so
 * data runs from header to detail to execution. The class holds no logic, so every total and flag
 * is whatever the code filling it assigns.
 */
using System; 
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity.Spatial;
using Dalrilin.DomainModel;

namespace Dalrilin.Valas.DomainModel.InternationalTrans
{
    public class Trx_Remitance : BaseEntity
    {

        /// <summary>
        /// These are the intended values for Trx_TypeCode, whose StringLength(5) admits both
        /// because "SELL" is four characters.
        /// </summary>
        public const string TRX_TYPE_CODE_BUY = "BUY";
        public const string TRX_TYPE_CODE_SELL = "SELL";

        /// <summary>
        /// TRANSACTION_HDR_ID
        /// </summary>
        [DatabaseGenerated(DatabaseGeneratedOption.Identity)]
        public Int64 Id { get; set; }

        /// <summary>
        /// TRX_TYPE
        /// </summary>
        [StringLength(5)]
        public string Trx_TypeCode { get; set; }
        /// <summary>
        /// CRF_NUMBER
        /// </summary>
        [StringLength(25)]
        public string Remitance_No { get; set; }
        public DateTime Req_Date { get; set; }

        /// <summary>
        /// CONTRACTOR_ID
        /// </summary>
        public Int64 AgentId { get; set; }
        /// <summary>
        /// CUSTOMER_ID
        /// </summary>
        public Int64 CustId { get; set; }

        /// <summary>
        /// CONTRACTOR_NAME
        /// </summary>
        [StringLength(60)]
        public string Agent_Name { get; set; }

        /// <summary>
        /// CUST_FULL_NAME
        /// </summary>
        [StringLength(60)]
        public string Cust_Name { get; set; }

        /// <summary>
        /// Nullable and not computed from the detail lines; it holds whatever the saving code
        /// assigns, or null.
        /// </summary>
        public decimal? Total_TrxAmount { get; set; }
        /// <summary>
        /// OFFICE_CODE
        /// </summary>
        [StringLength(20)]
        public string Trx_Office_Code { get; set; }

        /// <summary>
        /// OFFICE_ID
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
        /// COMMENTS
        /// </summary>
        [StringLength(500)]
        public string Note { get; set; }

        /// <summary>
        /// IsCustomer and IsCrossRate are integer flags rather than booleans, so any Int32 can be
        /// stored; this class gives the values no meaning.
        /// </summary>
        public Int32 IsCustomer { get; set; }

        public Int32 IsCrossRate { get; set; }

        [StringLength(30)]
        public string PaymentNo { get; set; }

        [StringLength(32)]
        public string InvoiceNo { get; set; }

        /// <summary>
        /// Virtual so Entity Framework can substitute a lazily loading proxy when proxies are
        /// enabled; it is null on a new instance until assigned or loaded.
        /// </summary>
        public virtual ICollection<Trx_Remitance_D> TrxRemitanceDetails { get; set; }

        /// <summary>
        /// HDR Only.
        /// </summary>
        public virtual Trx_Remitance_Status TrxRemitance_Status { get; set; }

        [StringLength(10)]
        public string CompanyName { get; set; }

        /// <summary>
        /// These three Int64 references default to 0 when never set, so 0 is what a row carries
        /// with no link assigned.
        /// </summary>
        public Int64 AslDana { get; set; }
        public Int64 TujuanTrx { get; set; }

        public Int64 ParentCrossRate { get; set; }
    }
}
