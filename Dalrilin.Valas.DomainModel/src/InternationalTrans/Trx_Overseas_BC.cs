/*
 * Entity Framework row for one overseas entry with a unique TRX_NO of up to 36 characters, an
 * agent, a type code, a currency, quantity, rate and total amounts, and flags for a changed IDR
 * rate and for voiding. Executions against it are kept as Trx_BC_Execution rows in
 * Trx_BC_Executions.
 */
using Dalrilin.DomainModel;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Dalrilin.Valas.DomainModel.InternationalTrans
{
    public class Trx_Overseas_BC : BaseEntity
    {
        [DatabaseGenerated(DatabaseGeneratedOption.Identity)]
        public long Id { get; set; }
        [StringLength(25)]
        public string TRX_OFFICE_CODE { get; set; }
        [StringLength(36)]
        [Index(IsUnique = true)]
        [Required]
        public string TRX_NO { get; set; }
        public long AGENT_ID { get; set; }
        [StringLength(25)]
        public string AGENT_CIF { get; set; }
        [StringLength(150)]
        public string AGENT_NAME { get; set; }
        [StringLength(150)]
        public string AGENT_NICKNAME { get; set; }
        [StringLength(25)]
        [Required]
        public string TRX_TYPE_CODE { get; set; }
        [StringLength(20)]
        public string CURRENCY_CODE { get; set; }
        public decimal QTY { get; set; }
        /// <summary>
        /// Rates and System_Rates are stored separately, and nothing in this class derives
        /// Sub_Total or Total from them.
        /// </summary>
        public decimal Rates { get; set; }
        public decimal System_Rates { get; set; }
        public decimal Sub_Total { get; set; }
        public decimal Total { get; set; }
        public string UserNotes { get; set; }
        public bool IsChangeRateIDR { get; set; }
        public decimal LastIDRRate { get; set; }
        public string UserChangeRateIDR { get; set; }
        /// <summary>
        /// Column attributes map these two flags to IS_REQUEST_VOID and IS_VOID, so the column
        /// names stay as given even if the properties are renamed.
        /// </summary>
        [Column("IS_REQUEST_VOID")]
        public bool IsRequsetVoid { get; set; }
        [Column("IS_VOID")]
        public bool IsVoid { get; set; }

        public virtual ICollection<Trx_BC_Execution> Trx_BC_Executions { get; set; }
    }
}
