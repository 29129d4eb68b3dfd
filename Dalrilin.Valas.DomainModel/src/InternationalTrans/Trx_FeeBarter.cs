using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity.Spatial;
using Dalrilin.DomainModel;

namespace Dalrilin.Valas.DomainModel.InternationalTrans
{
    /// <summary>
    ///  TRX_STOCK
    /// </summary>
    public class Trx_FeeBarter : BaseEntity
    {

        /// <summary>
        /// Fee barter record, one per unique transaction number.
        /// </summary>
        [DatabaseGenerated(DatabaseGeneratedOption.Identity)]
        public Int64 Id { get; set; }

        /// <summary>
        /// TRANSACTION_NO : H for Header; D for Detail; Pair on Request and Execution; Different for Execution
        /// </summary>
        [StringLength(36)]
        [Index(IsUnique = true)]
        [Required]
        public string FeeBarter_Trans_No { get; set; }

        /// <summary>
        /// CUSTOMER_ID
        /// </summary>
        public Int64 CustId { get; set; }

        /// <summary>
        /// CUSTOMER_ID
        /// </summary>
        [StringLength(35)]
        public string CustCif { get; set; }

        /// <summary>
        /// CustType has no summary; it has the same 35-character limit as CustCif.
        /// </summary>
        [StringLength(35)]
        public string CustType { get; set; }
        /// <summary>
        /// CURRENCY_CODE
        /// </summary>
        [StringLength(35)]
        public string Currency_Code { get; set; }

        /// <summary>
        /// Company and Trx_Office_Code are both capped at ten characters.
        /// </summary>
        [StringLength(10)]
        public string Company { get; set; }

        [StringLength(10)]
        public string Trx_Office_Code { get; set; }

        /// <summary>
        /// QUANTITY: as ORDER_AMOUNT
        /// </summary>
        public decimal QTY { get; set; }
        /// <summary>
        /// Rate is the trade rate; IdrRate is kept apart and is stamped with IdrRateUpdate, which
        /// stays null until set.
        /// </summary>
        public decimal Rate { get; set; }

        public decimal IdrRate { get; set; }
        public DateTime? IdrRateUpdate { get; set; }

        /// <summary>
        /// BS holds the buy or sell side as text of up to ten characters; no values are enforced
        /// here.
        /// </summary>
        [StringLength(10)]
        public string BS { get; set; }

        /// <summary>
        /// Total is stored, not computed from QTY and Rate.
        /// </summary>
        public decimal Total { get; set; }

        /// <summary>
        /// COMMENTS
        /// </summary>
        [StringLength(500)]
        public string Note { get; set; }
        /// <summary>
        /// TELLER APROVAL
        /// 1=request
        /// 2 = approve by teller
        /// 3 = reject by teller
        /// </summary>
        public Int32 Action { get; set; }


        /// <summary>
        /// 1=trx fee barter
        /// 2 = jika trx fee barter di void by CS
        /// 3 = buy by cs
        /// 4 = reject buy., ini untuk identifikasi kl fee nya di pakai
        /// delete fee barter hard del
        /// 5 = sell by cs
        /// 6 = used fee in remi
        /// </summary>
        [StringLength(60)]
        public string ParentTrxNo { get; set; }

        /// <summary>
        /// Explicit column names fix the database names, so renaming the property does not rename
        /// the column.
        /// </summary>
        [Column("IS_VOID")]
        public Boolean IsVoid { get; set; }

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
        /// BbId is a plain id, read together with IsBb.
        /// </summary>
        [Column("BB_ID")]
        public Int64 BbId { get; set; }

        /// <summary>
        /// sudah di bayar ke CS via fix asset, fee barternya sudah di tutup
        /// </summary>
        [Column("IS_PAID")]
        public Boolean IsPaid { get; set; }
    }
}
