/*
 * Holds one row of REF_CUST_LEVEL: a code of up to 10 characters and a name of up to 100. The row
 * is keyed by a database-generated id, and CustAgent.RefCustLevelId points to that id.
 */
using Dalrilin.DomainModel;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Dalrilin.CommBus.KYC.DomainModel
{
    [Table("REF_CUST_LEVEL")]
    public class RefCustLevel : BaseEntity
    {
        [Column("REF_CUST_LEVEL_ID")]
        [DatabaseGenerated(DatabaseGeneratedOption.Identity)]
        public long RefCustLevelId { get; set; }
        [Column("CUST_LEVEL_CODE")]
        [StringLength(10)]
        public string CustLevelCode { get; set; }
        [Column("CUST_LEVEL_NAME")]
        [StringLength(100)]
        public string CustLevelName { get; set; }
    }
} //end of namespace Dalrilin.CommBus.KYC.DomainModel
