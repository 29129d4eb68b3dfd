/*
 * Entity Framework row naming a file for a Trx_Remitance, with a Remitance_No of up to 25
 * characters.
 */
using Dalrilin.DomainModel;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Dalrilin.Valas.DomainModel.InternationalTrans
{
    public class Trx_Remitance_Slip : BaseEntity
    {
        [DatabaseGenerated(DatabaseGeneratedOption.Identity)]
        public long Id { get; set; }
        [StringLength(25)]
        public string Remitance_No { get; set; }
        public string fileName { get; set; }        
        /// <summary>
        /// remitanceId is a plain long kept alongside the TrxRemitance navigation.
        /// </summary>
        public long remitanceId { get; set; }
        public virtual Trx_Remitance TrxRemitance { get; set; }
    }
}
