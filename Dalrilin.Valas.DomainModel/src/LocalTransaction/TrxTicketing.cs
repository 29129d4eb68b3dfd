/*
 * Maps one ticket transaction in TRX_TICKET under a unique number. A ticket holds the trip itself:
 * departure and arrival dates, transport, airlines, platform, origin and destination. It also
 * holds payment type and price, ticket status and notes, approval, void, flown, holiday and stay
 * flags, trip and premium prices, and a group of _ACC fields recording trip and premium status
 * with who requested and claimed each.
 */
using Dalrilin.DomainModel;
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity;
using System.Data.Entity.Infrastructure;
using System.Data.Entity.ModelConfiguration.Conventions;

namespace Dalrilin.Valas.DomainModel.LocalTransaction
{
    [Table("TRX_TICKET")]
    public class TrxTicketing : BaseEntity
    {
        /// <summary>
        /// The property name does not match the Id rule, so Key marks it as the primary key; the
        /// column is ID.
        /// </summary>
        [Key]
        [Column("ID")]
        [DatabaseGenerated(DatabaseGeneratedOption.Identity)]
        public long TrxLocalHId { get; set; }

        /// <summary>
        /// Unique index, so two tickets cannot share a number of up to 25 characters.
        /// </summary>
        [Column("TRX_NO"), StringLength(25), Index(IsUnique = true)]
        public string TrxNo { get; set; }

        [Column("TRX_TYPE_CODE"), StringLength(30)]
        public string TrxTypeCode { get; set; }

        [Column("TRX_DT")]
        public DateTime TrxDt { get; set; }

        [Column("OFFICE_CODE"), StringLength(10)]
        public string OfficeCode { get; set; }

        /// <summary>
        /// Nullable, so a ticket can be saved before its dates are known, while TrxDt must always
        /// be set.
        /// </summary>
        [Column("TRX_DT_DEPARTURE")]
        public DateTime? DepartureDate { get; set; }

        [Column("TRX_DT_ARRIVED")]
        public DateTime? ArrivedDate { get; set; }

        [Column("TRX_USERNAME"), StringLength(30)]
        public string UserName { get; set; }

        [Column("TRX_TRANSPORTTYPE"), StringLength(30)]
        public string TransportType { get; set; }

        [Column("TRX_AIRLINES"), StringLength(20)]
        public string Airlines { get; set; }

        [Column("TRX_AIRLINES_ARRIVAL"), StringLength(20)]
        public string AirlinesArrival { get; set; }

        [Column("TRX_PLATFORM"), StringLength(30)]
        public string Platform { get; set; }

        [Column("TRX_ORIGIN"), StringLength(30)]
        public string Origin { get; set; }

        [Column("TRX_DESTINATION"), StringLength(30)]
        public string Destination { get; set; }

        [Column("TRX_PAYMENT_TYPE"), StringLength(30)]
        public string PaymentType { get; set; }

        /// <summary>
        /// Price, PriceTrip and PricePremi are three separate non-nullable columns, each saving 0
        /// when unset; none is derived from the others in this class.
        /// </summary>
        [Column("TRX_PRICE")]
        public decimal Price { get; set; }

        [Column("TRX_TICKET_STATUS"), StringLength(10)]
        public string TicketStatus { get; set; }

        [Column("TRX_NOTES"), StringLength(200)]
        public string Notes { get; set; }


        /// <summary>
        /// The only property without a Column attribute, so its column takes the property name.
        /// </summary>
        public long Approval_UserId { get; set; }

        [Column("IS_VOID")]
        public Boolean IsVoid { get; set; }

        [Column("IS_FLOWN")]
        public Boolean IsFlown { get; set; }

        [Column("IS_PUBLIC_HOLIDAY")]
        public Boolean IsPublicHoliday { get; set; }

        [Column("IS_STAY")]
        public Boolean IsStay { get; set; }

        [Column("PRICE_TRIP")]
        public decimal PriceTrip { get; set; }

        [Column("PRICE_PREMI")]
        public decimal PricePremi { get; set; }

        /// <summary>
        /// These _ACC strings allow 100 or 200 characters, and longer values fail length validation
        /// on save.
        /// </summary>
        [Column("TRX_NOTES_ACC"), StringLength(200)]
        public string NotesAcc { get; set; }

        [Column("TRX_TRIP_STATUS_ACC"), StringLength(100)]
        public string TripStatusAcc { get; set; }

        [Column("TRX_TRIPREQBY_ACC"), StringLength(100)]
        public string TripRequestByAcc { get; set; }

        [Column("TRX_TRIPCLAIMBY_ACC"), StringLength(100)]
        public string TripClaimByAcc { get; set; }

        [Column("TRX_PREMI_STATUS_ACC"), StringLength(100)]
        public string PremiStatusAcc { get; set; }

        [Column("TRX_PREMI_REQUESTBY_ACC"), StringLength(100)]
        public string PremiRequestByAcc { get; set; }

        [Column("TRX_PREMI_CLAIMBY_ACC"), StringLength(100)]
        public string PremiClaimByAcc { get; set; }

        /// <summary>
        /// A void flag kept apart from IS_VOID, so each can be set independently.
        /// </summary>
        [Column("IS_VOID_ACC")]
        public Boolean IsVoidAcc { get; set; }


    }
}
