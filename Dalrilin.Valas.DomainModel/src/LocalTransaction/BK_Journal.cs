/*
 * An entity for one journal line. It holds account and office codes, CIF and bank account pairs,
 * transaction reference fields, and a DEBET and CREDIT pair with a rate and COGS figures. Its
 * mapping comes from data annotations on a BaseEntity subclass.
 */
using Dalrilin.DomainModel;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Dalrilin.Valas.DomainModel.LocalTransaction
{
    public class BK_Journal : BaseEntity
    {
        /// <summary>
        /// The Identity option means the database, not the code, produces Id when the row is
        /// inserted.
        /// </summary>
        [DatabaseGenerated(DatabaseGeneratedOption.Identity)]
        public long Id { get; set; }

        /// <summary>
        /// Every text field here except DESCRIPTION is capped at 25 characters by StringLength, so
        /// validation rejects longer values.
        /// </summary>
        [StringLength(25)]
        public string CODE { get; set; }

        [StringLength(25)]
        public string COA_ACCOUNT { get; set; }

        [StringLength(25)]
        public string OFFICE_CODE { get; set; }

        [StringLength(25)]
        public string CIF_FROM { get; set; }

        [StringLength(25)]
        public string CIF_TO { get; set; }

        [StringLength(25)]
        public string BANK_ACC_FROM { get; set; }

        [StringLength(25)]
        public string BANK_ACC_TO { get; set; }

        [StringLength(25)]
        public string TRX_REF_TYPE { get; set; }

        [StringLength(25)]
        public string TRX_NO { get; set; }

        [StringLength(25)]
        public string CURRENCY_CODE { get; set; }

        [StringLength(25)]
        public string TRX_TYPE_CODE { get; set; }

        /// <summary>
        /// DEBET and CREDIT are kept as two separate amounts on the same row rather than as one
        /// signed value.
        /// </summary>
        public decimal DEBET { get; set; }
        public decimal CREDIT { get; set; }
        public decimal RATE { get; set; }
        public bool IS_FOR_VOID { get; set; }

        public decimal COGS_RATE { get; set; }
        public decimal COGS_TOTAL_AMOUNT { get; set; }

        /// <summary>
        /// DESCRIPTION has no StringLength, so it is the only text field on this entity with no
        /// length limit.
        /// </summary>
        public string DESCRIPTION { get; set; }

    }
}
