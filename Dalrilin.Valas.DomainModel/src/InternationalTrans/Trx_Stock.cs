/*
 * Entity Framework header entity with the same type, number, date, agent, customer, office, user,
 * role and note columns as Trx_Remitance, minus IsCrossRate, InvoiceNo, AslDana, TujuanTrx and
 * ParentCrossRate. Its detail collection and status link are typed Trx_Remitance_D and
 * Trx_Remitance_Status, the same types the remittance header uses. Detail rows reached from here
 * therefore live in the same detail table as remittance details, while Trx_Remitance_D's back
 * reference is typed Trx_Remitance.
 */
using System; 
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity.Spatial;
using Dalrilin.DomainModel;

namespace Dalrilin.Valas.DomainModel.InternationalTrans
{
    public class Trx_Stock : BaseEntity
    {

        /// <summary>
        /// Same values as on Trx_Remitance; Trx_TypeCode's StringLength(5) fits both.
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
        /// Nullable and not summed here from any detail rows; it holds what the saving code
        /// assigns.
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
        /// Integer flag that defaults to 0 when not set; this class gives its values no meaning.
        /// </summary>
        public Int32 IsCustomer { get; set; }

        [StringLength(30)]
        public string PaymentNo { get; set; }

        /// <summary>
        /// Virtual, so when Entity Framework proxies are on it can load on first access; it is null
        /// on a new instance until assigned.
        /// </summary>
        public virtual ICollection<Trx_Remitance_D> TrxRemitanceDetails { get; set; }

        /// <summary>
        /// HDR Only.
        /// </summary>
        public virtual Trx_Remitance_Status TrxRemitance_Status { get; set; }

        /// <summary>
        /// Ten characters at most, the same limit as Trx_Remitance.CompanyName.
        /// </summary>
        [StringLength(10)]
        public string CompanyName { get; set; }
    }
}
