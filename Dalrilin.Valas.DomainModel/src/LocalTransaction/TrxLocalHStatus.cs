/*
 * Maps one status row per local transaction header to table TRX_LOCAL_H_STATUS for Entity
 * Framework, and links back to that header through the TrxLocalH navigation. Most properties name
 * their column explicitly. The rest use the property name as the column name.
 */
using Dalrilin.DomainModel;
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity;


namespace Dalrilin.Valas.DomainModel.LocalTransaction
{
    [Table("TRX_LOCAL_H_STATUS")]
    public class TrxLocalHStatus : BaseEntity
    {
        /// <summary>
        /// The key carries no DatabaseGenerated attribute, unlike the other entities here. It holds
        /// the TRX_LOCAL_H_ID value, so a given header id can appear in only one status row.
        /// </summary>
        [Key]
        [Column("TRX_LOCAL_H_ID")]
        public long TrxLocalHId { get; set; }

        [Column("APV_BY_USERNAME")]
        [StringLength(20)]
        public string ApvByUsername { get; set; }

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
        /// Nullable, so the column accepts NULL. Every other id in this class is a non-nullable
        /// long and maps to a required column.
        /// </summary>
        [Column("PICK_UP_BY_CUST_EMP_ID")]
        public Nullable<long> PickUpByCustEmpId { get; set; }

        [Column("FRONTDESK_STAT")]
        public int FrontdeskStat { get; set; }

        [Column("FRONTDESK_OPEN_BY")]
        public long FrontdeskOpenBy { get; set; }

        [Column("IS_PAID")]
        public bool IsPaid { get; set; }

        [Column("IS_VOID")]
        public bool IsVoid { get; set; }

        /// <summary>
        /// From here through IsOk the properties have no Column attribute, so each maps to a column
        /// named exactly like the property, underscores included.
        /// </summary>
        public long Ref_RecvId { get; set; }
        public int ShiftType { get; set; }
        public int IsChangeShift { get; set; }
        public int IsCustomerPickUp { get; set; }
        public long IdAsalDana { get; set; }
        public long IdTujuanTrans { get; set; }
        public long PrintInv_Count { get; set; }
        public int IsOk { get; set; }

        [Column("IS_OK_DATE")]
        public Nullable<DateTime> IsOkDate { get; set; }

        /// <summary>
        /// Navigation to the owning header; because it is virtual, Entity Framework can lazy-load
        /// it when proxies are enabled.
        /// </summary>
        public virtual TrxLocalH TrxLocalH { get; set; }

        [Column("IS_REQUEST_VOID")]
        public bool IsRequsetVoid { get; set; }

        [Column("IS_BB")]
        public bool IsBb { get; set; }

        [Column("BB_ID")]
        public long BbId { get; set; }


        [Column("IS_OK_NOTIFY_UNDERLYING")]
        public bool IsOkNotifyUnderlying { get; set; }
        /// <summary>
        /// Has no Column attribute, unlike the IS_OK_NOTIFY_UNDERLYING flag above, so its column
        /// name is the property name.
        /// </summary>
        public Nullable<DateTime> NotifyUnderlyingDate { get; set; }
    }
}
