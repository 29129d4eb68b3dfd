using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity.Spatial;
using Dalrilin.DomainModel;

namespace Dalrilin.Valas.DomainModel.InternationalTrans
{
    /// <summary>
    /// Stock execution row. Unlike the remittance execution, Exec_Trans_No has no unique index, so
    /// repeats are allowed.
    /// </summary>
    public class Trx_Stock_Execution : BaseEntity
    {
        [DatabaseGenerated(DatabaseGeneratedOption.Identity)]
        public Int64 Id { get; set; }

        /// <summary>
        /// TRANSACTION_NO : H for Header; D for Detail; Pair on Request and Execution; Different for Execution
        /// </summary>
        [StringLength(36)]
        [Required]
        public string Exec_Trans_No { get; set; }
        /// <summary>
        /// No length limit, so this maps to an unbounded string column.
        /// </summary>
        public string Ref_Trans_No { get; set; }

        /// <summary>
        /// QUANTITY
        /// </summary>
        public decimal Exec_QTY { get; set; }

        /// <summary>
        /// CUSTOMER_ID
        /// </summary>
        public Int64 CustId { get; set; }

        /// <summary>
        /// CUSTOMER_ID
        /// </summary>
        public string CustCif { get; set; }

        /// <summary>
        /// CustType and CustCif have no length limit here, unlike the 35-character fields on
        /// Trx_StockD.
        /// </summary>
        public string CustType { get; set; }

        /// <summary>
        /// CURRENCY_CODE
        /// </summary>
        [StringLength(20)]
        public string CurrCode { get; set; }

        /// <summary>
        /// Lowercase bs holds the buy or sell side as free text.
        /// </summary>
        public string bs { get; set; }
      
        /// <summary>
        /// Amount is stored, not computed; with 100 units at a rate of 15000, Amount would be
        /// 1500000.
        /// </summary>
        public decimal Rate { get; set; }

        /// <summary>
        /// UNT * RATE
        /// </summary>
        public decimal Amount { get; set; }


        /// <summary>
        /// Amount + - biaya
        /// </summary>
        public decimal Total { get; set; }


        /// <summary>
        /// W_1X: NON TAS
        /// </summary>
        [StringLength(50)]
        public string PartnerName { get; set; }

        /// <summary>
        /// COMMENTS
        /// </summary>
        [StringLength(500)]
        public string Note { get; set; }

        /// <summary>
        /// Fifty characters here, against five on the remittance request.
        /// </summary>
        [StringLength(50)]
        public string TrxType { get; set; }

        /// <summary>
        /// 11 Juni 2020, is_void oleh user, tp tdk di void o kan tp diconflic lagi
        /// misalnya bliu seratus, dan di buang 10, maka dianggap 99, tanpa void, krn nilai
        /// yg dibuang kecil.
        /// </summary>
        public Int32 IsVoid { get; set; }

        /// <summary>
        /// 11 Juni 2020, is_void oleh user, tp tdk di void o kan tp diconflic lagi
        /// misalnya bliu seratus, dan di buang 10, maka dianggap 99, tanpa void, krn nilai
        /// yg dibuang kecil.
        /// </summary>
        public Int64 VoidBy { get; set; }

    }
}
