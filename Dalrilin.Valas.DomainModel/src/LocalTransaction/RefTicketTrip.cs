/*
 * Maps one trip fee entry in REF_TICKET_TRIP: a generated ID, a transport type, a trip type, a fee
 * code and a price.
 */
using Dalrilin.DomainModel;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity;
using System.Data.Entity.Infrastructure;
using System.Data.Entity.ModelConfiguration.Conventions;

namespace Dalrilin.Valas.DomainModel.LocalTransaction
{
    [Table("REF_TICKET_TRIP")]
    public class RefTicketTrip : BaseEntity
    {
        /// <summary>
        /// The property name does not fit Entity Framework's Id naming rule, so Key marks it as the
        /// primary key explicitly, while the column is still ID.
        /// </summary>
        [Key]
        [Column("ID")]
        [DatabaseGenerated(DatabaseGeneratedOption.Identity)]
        public long TrxLocalHId { get; set; }

        /// <summary>
        /// Same column name and 30-character limit as TRX_TRANSPORTTYPE on TrxTicketing, so a
        /// ticket's value fits here unchanged.
        /// </summary>
        [Column("TRX_TRANSPORTTYPE"), StringLength(30)]
        public string TransportType { get; set; }

        [Column("TRIP_TYPE"), StringLength(20)]
        public string TripType { get; set; }

        [Column("CODE_TRIP_FEE"), StringLength(40)]
        public string CodeTripFee { get; set; }

        [Column("TRX_PRICE")]
        public decimal Price { get; set; }
    }
}
