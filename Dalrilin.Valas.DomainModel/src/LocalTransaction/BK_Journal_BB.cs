/*
 * An entity recording a quantity, rate and total in one currency for a transaction, which it
 * identifies by both TRX_ID and TRX_NO. Rows can be grouped under a parent through IS_PARENT and
 * PARENT_ID.
 */
using Dalrilin.DomainModel;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Dalrilin.Valas.DomainModel.LocalTransaction
{
    public class BK_Journal_BB : BaseEntity
    {
        [DatabaseGenerated(DatabaseGeneratedOption.Identity)]
        public long Id { get; set; }

        [StringLength(25)]
        public string CODE { get; set; }

        [StringLength(25)]
        public string OFFICE_CODE { get; set; }

        public long TRX_ID { get; set; }

        [StringLength(25)]
        public string TRX_NO { get; set; }

        [StringLength(25)]
        public string TRX_TYPE { get; set; }

        [StringLength(25)]
        public string CURRENCY_CODE { get; set; }

        public decimal QTY { get; set; }

        public decimal RATE { get; set; }

        public decimal TOTAL { get; set; }

        /// <summary>
        /// IS_PARENT and PARENT_ID are plain columns with no navigation property or foreign key
        /// attribute, so the code that writes the rows must keep the links correct.
        /// </summary>
        public bool IS_PARENT { get; set; }

        public long PARENT_ID { get; set; }

        public string DESCRIPTION { get; set; }
    }
}
