using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity.Spatial;
using Dalrilin.DomainModel;

namespace Dalrilin.Valas.DomainModel.InternationalTrans
{
    /// <summary>
    /// Stock detail row. Its executions sit in TrxStockExecs, and IsComplete marks when they cover
    /// the full quantity.
    /// </summary>
    public class Trx_StockD : BaseEntity
    {
        [DatabaseGenerated(DatabaseGeneratedOption.Identity)]
        public Int64 Id { get; set; }

        /// <summary>
        /// TRANSACTION_NO : H for Header; D for Detail; Pair on Request and Execution; Different for Execution
        /// </summary>
        [StringLength(36)]
        [Index(IsUnique = true)]
        [Required]
        public string Stock_Trans_No { get; set; }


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
        /// CUSTOMER_ID
        /// </summary>
        [StringLength(35)]
        public string CustType { get; set; }

        /// <summary>
        /// CURRENCY_CODE
        /// </summary>
        [StringLength(35)]
        public string Currency_Code { get; set; }

        /// <summary>
        /// Capped at ten characters, as in Trx_FeeBarter.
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
        /// COMMENTS
        /// </summary>
        [StringLength(500)]
        public string Note { get; set; }

        /// <summary>
        /// Virtual collection, so it lazy-loads; with no foreign key shown, Entity Framework pairs
        /// it by convention.
        /// </summary>
        public virtual ICollection<Trx_Stock_Execution> TrxStockExecs { get; set; }

        /// <summary>
        /// 11 Juni 2020, is_void oleh user, tp tdk di void o kan tp diconflic lagi
        /// misalnya bliu seratus, dan di buang 10, maka dianggap 99, tanpa void, krn nilai
        /// yg dibuang kecil.
        /// </summary>
        [Column("IS_REQUEST_VOID")]
        public Boolean IsRequsetVoid { get; set; }

        /// <summary>
        /// 11 Juni 2020, is_void oleh user, tp tdk di void o kan tp diconflic lagi
        /// misalnya bliu seratus, dan di buang 10, maka dianggap 99, tanpa void, krn nilai
        /// yg dibuang kecil.
        /// </summary>
        [Column("IS_VOID")]
        public Boolean IsVoid { get; set; }

        /// <summary>
        /// CUSTOMER_ID
        /// true sudah di buat full eksekusi nya. misalnya buat 100, executenya sudsh 100 , maka true.
        /// tapi bila baru buat 100, exsute 90, maka false
        /// </summary>
        [Column("IS_COMPLETE")]
        public Boolean IsComplete { get; set; }

        /// <summary>
        /// COMMENTS
        /// </summary>
        [StringLength(10)]
        [Column("TRX_TYPE_CODE")]
        public string TrxTypeCode { get; set; }

        /// <summary>
        /// IS_TRANS has no documented meaning; it maps straight to its named column.
        /// </summary>
        [Column("IS_TRANS")]
        public Boolean IsTrans { get; set; }

        /// <summary>
        /// start version 1, store value per execution,
        /// before anm value taken from P.valas, biasnya kurs eksekusi transaksi terakhir
        /// </summary>
        public decimal? TrxRate { get; set; }

        /// <summary>
        /// start version 1, store value per execution,
        /// before anm value taken from P.valas, biasnya kurs eksekusi transaksi terakhir
        /// </summary>
        public decimal? Rate { get; set; }

        /// <summary>
        /// IS_EDIT_RATE keeps its column name from the property name itself, with no Column
        /// attribute.
        /// </summary>
        public bool IS_EDIT_RATE { get; set; }

        /// <summary>
        /// Nullable cross rate, decided through ParentCrossRateId because the execution can edit
        /// it.
        /// </summary>
        public decimal? CrossRate { get; set; }

        /// <summary>
        /// penentu nilai dari crossRate, karna di ekseksi nya dapat di edit
        /// </summary>
        public Int64 ParentCrossRateId { get; set; }

        /// <summary>
        /// 1 = IDR &lt; - &gt;BUY, 2  = crossRate IDR
        /// </summary>
        public Int32 IsCrossRate { get; set; }

        /// <summary>
        /// llebih ke nomor valasnya ,mengunakan  new Guid().ToString();
        /// </summary>
        [StringLength(30)]
        public string InvoiceNo { get; set; }


        /// <summary>
        /// PARAMAETER S2_ONLI SEBAGI MASTER SAAT SUDAH DI RELOAD
        /// </summary>
        public Int64 AsalDanaId { get; set; }
        /// <summary>
        /// Like AsalDanaId, a plain id with no navigation property.
        /// </summary>
        public Int64 TujuanTransaksiId { get; set; }

        /// <summary>
        /// INCREMENTAL INV SAAT CETAK INV.
        /// </summary>
        public Int32 PrintInv_Count { get; set; }

        /// <summary>
        /// BILA BUY MASUK DI BB UNTUK APPROVAL YG DI INGINKAN.
        /// </summary>
        [Column("IS_BB")]
        public Boolean IsBb { get; set; }

        [Column("BB_ID")]
        public Int64 BbId { get; set; }


    }
}
