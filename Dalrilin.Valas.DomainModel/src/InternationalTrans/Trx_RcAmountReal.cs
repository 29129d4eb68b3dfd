using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity.Spatial;
using Dalrilin.DomainModel;
namespace Dalrilin.Valas.DomainModel.InternationalTrans
{
    /// <summary>
    /// Real-amount record with a unique code of at most 20 characters.
    /// </summary>
    public class Trx_RcAmountReal : BaseEntity
    {
        [DatabaseGenerated(DatabaseGeneratedOption.Identity)]
        public Int64 Id { get; set; }

        /// <summary>
        /// Remitance Id
        /// </summary>
        [StringLength(20)]
        [Index(IsUnique = true)]
        [Required]
        public string Trx_Code { get; set; }

        /// <summary>
        /// CURRENCY_CODE
        /// </summary>
        [Required]
        public string Curr_Code { get; set; }


        /// <summary>
        /// AMOUNT userRequest
        /// </summary>
        [Required]
        public Decimal AmountReal { get; set; }

        /// <summary>
        ///  1 from o.s amt, 2 from trx existing
        /// </summary>
        public int Type { get; set; }


        /// <summary>
        /// Notes, CustName and CustType have no length limit, so they map to unbounded columns.
        /// </summary>
        public string Notes { get; set; }

        /// <summary>
        /// Customer id with no navigation property.
        /// </summary>
        public Int64 CustId { get; set; }

        /// <summary>
        /// CUST_FULL_NAME
        /// </summary>
        public string CustName { get; set; }

        /// <summary>
        /// CUST_FULL_NAME
        /// </summary>
        public string CustType { get; set; }

        /// <summary>
        /// Explicit column names keep the database schema fixed across property renames.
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
        /// Plain id, read together with IsBb.
        /// </summary>
        [Column("BB_ID")]
        public Int64 BbId { get; set; }


        /// <summary>
        /// refrensi trans overseas.
        /// </summary>
        public string RefTRxOverseas { get; set; }
    }
}
