using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity.Spatial;
using Dalrilin.DomainModel;

namespace Dalrilin.Valas.DomainModel.InternationalTrans
{
    /// <summary>
    /// Status row for a remittance header, shared one-to-one through TrxRemitance.
    /// </summary>
    public class Trx_Remitance_Status : BaseEntity
    {
        /// <summary>
        /// This Id has no DatabaseGenerated attribute, unlike the other entities.
        /// </summary>
        public Int64 Id { get; set; }
        public Int64 OpenBy_UserId { get; set; }
        public Int64 OpenBy_OfficeId { get; set; }
        public Int64 OpenBy_RoleId { get; set; }
        /// <summary>
        /// OpenDate and CloseDate are nullable, so an open status has no close date; the matching
        /// user ids stay zero.
        /// </summary>
        public DateTime? OpenDate { get; set; }
        public Int64 CloseBy_UserId { get; set; }
        public Int64 CloseBy_OfficeId { get; set; }
        public Int64 CloseBy_RoleId { get; set; }
        public DateTime? CloseDate { get; set; }

        /// <summary>
        /// 0. request
        /// 1. teller
        /// 2. super visor
        /// </summary>
        public Int32 Status { get; set; }

        /// <summary>
        /// The void flag is an Int32 here, set beside IsRequsetVoid as a bool.
        /// </summary>
        public Int32 IsVoid { get; set; }
        public Int64 VoidBy { get; set; }

        /// <summary>
        /// tdk di pakai, kyknya di buang nanti
        /// </summary>
        public Int32 HasConfirm { get; set; }

        /// <summary>
        /// IsExecute is an Int32 flag.
        /// </summary>
        public Int32 IsExecute { get; set; }

        /// <summary>
        /// Virtual navigation back to the owning header.
        /// </summary>
        public virtual Trx_Remitance TrxRemitance { get; set; }

        /// <summary>
        /// 11 Juni 2020, is_void oleh user, tp tdk di void o kan tp diconflic lagi
        /// misalnya bliu seratus, dan di buang 10, maka dianggap 99, tanpa void, krn nilai
        /// yg dibuang kecil.
        /// </summary>
        [Column("IS_REQUEST_VOID")]
        public Boolean IsRequsetVoid { get; set; }

        /// <summary>
        /// BILA BUY MASUK DI BB UNTUK APPROVAL YG DI INGINKAN.
        /// </summary>
        [Column("IS_BB")]
        public Boolean IsBb { get; set; }

        /// <summary>
        /// Read together with IsBb.
        /// </summary>
        [Column("BB_ID")]
        public Int64 BbId { get; set; }


        /// <summary>
        /// A counter held as Int32.
        /// </summary>
        public Int32 PrintCount { get; set; }

    }
}
