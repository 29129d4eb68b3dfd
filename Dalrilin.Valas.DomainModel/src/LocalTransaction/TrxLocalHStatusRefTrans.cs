/*
 * Maps the status record of a transaction header to TRX_LOCAL_H_STATUS_REFTRANS, keyed by the
 * header's id. It keeps four paired stage fields, each a status int with the id of whoever opened
 * it, plus paid, void, void-request and BB flags, shift values, a print count and notify details.
 * The header and this record refer to each other through virtual navigation properties.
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
    [Table("TRX_LOCAL_H_STATUS_REFTRANS")]
    public class TrxLocalHStatusRefTrans : BaseEntity
    {
        /// <summary>
        /// The key carries no Identity attribute and uses TRX_LOCAL_H_ID, the same column name as
        /// the header's key.
        /// </summary>
        [Column("TRX_LOCAL_H_ID")]
        [Key]
        public long TrxLocalHId { get; set; }

        [Column("APV_BY_USERNAME"), StringLength(20)]
        public string ApvByUsername { get; set; }

        /// <summary>
        /// The PREP, CHECK, PNYRHAN and FRONTDESK stages each pair a status int with a long open-by
        /// id; all are non-nullable, so a stage not yet touched stores 0 in both.
        /// </summary>
        [Column("PREP_VALAS_STAT")]
        public int PrepValasStat { get; set; }

        [Column("PREP_VALAS_OPEN_BY")]
        public long PrepValasOpenBy { get; set; }

        [Column("CHECK_VALAS_STAT")]
        public int CheckValasStat { get; set; }

        [Column("CHECK_VALAS_OPEN_BY")]
        public long CheckValasOpenBy { get; set; }

        [Column("PNYRHAN_VALAS_STAT")]
        public int PnyrhanValasStat { get; set; }

        [Column("PNYRHAN_VALAS_OPEN_BY")]
        public long PnyrhanValasOpenBy { get; set; }

        /// <summary>
        /// The only nullable id in this class, so NULL can mean no customer employee picked up.
        /// </summary>
        [Column("PICK_UP_BY_CUST_EMP_ID")]
        public long? PickUpByCustEmpId { get; set; }

        [Column("FRONTDESK_STAT")]
        public int FrontdeskStat { get; set; }

        [Column("FRONTDESK_OPEN_BY")]
        public long FrontdeskOpenBy { get; set; }

        [Column("IS_PAID")]
        public Boolean IsPaid { get; set; }

        [Column("IS_VOID")]
        public Boolean IsVoid { get; set; }

        public long Ref_RecvId { get; set; }

        public int ShiftType { get; set; }

        public int IsChangeShift { get; set; }

        public int IsCustomerPickUp { get; set; }

        public long IdAsalDana { get; set; }

        public long IdTujuanTrans { get; set; }

        /// <summary>
        /// A counter held as a long; this class does not change it.
        /// </summary>
        public long PrintInv_Count { get; set; }

        public int IsOk { get; set; }

        /// <summary>
        /// Virtual, so the header can be loaded on first access through a proxy.
        /// </summary>
        public virtual TrxLocalHRefTrans TrxLocalH { get; set; }

        [Column("IS_REQUEST_VOID")]
        public Boolean IsRequsetVoid { get; set; }

        [Column("IS_BB")]
        public Boolean IsBb { get; set; }

        [Column("BB_ID")]
        public long BbId { get; set; }

        [Column("IS_OK_NOTIFY_UNDERLYING")]
        public Boolean IsOkNotifyUnderlying { get; set; }

        /// <summary>
        /// Nullable, so NULL means no notify date has been stored.
        /// </summary>
        public DateTime? NotifyUnderlyingDate { get; set; }
    }
}
