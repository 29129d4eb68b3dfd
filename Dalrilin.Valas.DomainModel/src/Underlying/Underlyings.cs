/*
 * An entity recording a LIST_TRX text, an amount, an office, a document reference of up to 200
 * characters and notes for a customer identified by both CIF and CUST_ID.
 */
using Dalrilin.DomainModel;
using System.ComponentModel.DataAnnotations.Schema;
using System.ComponentModel.DataAnnotations;

namespace Dalrilin.Valas.DomainModel.Underlying
{
    public class Underlyings : BaseEntity
    {
        [DatabaseGenerated(DatabaseGeneratedOption.Identity)]
        public long Id { get; set; }

        [StringLength(100)]
        public string LIST_TRX { get; set; }

        public decimal AMOUNT { get; set; }

        [StringLength(10)]
        public string OFFICE { get; set; }

        [StringLength(200)]
        public string DOCUMENT { get; set; }
        
        [StringLength(15)]
        public string CIF { get; set; }

        /// <summary>
        /// CIF and CUST_ID are both stored, and nothing here checks that they refer to the same
        /// customer.
        /// </summary>
        public long CUST_ID { get; set; }

        [StringLength(150)]
        public string NOTES { get; set; }
    }
}
