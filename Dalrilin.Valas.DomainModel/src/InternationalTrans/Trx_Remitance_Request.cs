/*
 * Entity Framework row for one request against a remittance. It holds the currency, quantity,
 * rate, total, requesting office and users, a type code, a status and a void flag, and links to
 * its Trx_Remitance header through TrxRemitance. RemitanceRequest_Trans_No is uniquely indexed, so
 * each request number can be saved only once.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity.Spatial;
using Dalrilin.DomainModel;

namespace Dalrilin.Valas.DomainModel.InternationalTrans
{
    public class Trx_Remitance_Request : BaseEntity
    {
        [DatabaseGenerated(DatabaseGeneratedOption.Identity)]
        public Int64 Id { get; set; }

        [StringLength(36)]
        [Index(IsUnique = true)]
        [Required]
        public string RemitanceRequest_Trans_No { get; set; }

        /// <summary>
        /// CRF_ID
        /// </summary>
        public Int64 RemitanceId { get; set; }

        [StringLength(35)]
        public string Currency_Code { get; set; }
        [StringLength(35)]
        public string Req_Office_Code { get; set; }
        public decimal QTY { get; set; }
        public decimal Rates { get; set; }
        public decimal TotalAmount { get; set; }
        [StringLength(500)]
        public string Note { get; set; }
        /// <summary>
        /// A bool here, unlike the Int32 IsVoid on the execution rows.
        /// </summary>
        public bool IsVoid { get; set; }
        public int Status { get; set; }
        public virtual Trx_Remitance TrxRemitance { get; set; }


        [StringLength(50)]
        public string UserRequest { get; set; }
        [StringLength(50)]
        public string UserAppove { get; set; }

        /// <summary>
        /// StringLength(5) holds either of the Trx_Remitance BUY and SELL constants.
        /// </summary>
        [StringLength(5)]
        public string TrxType { get; set; }
    }
}
