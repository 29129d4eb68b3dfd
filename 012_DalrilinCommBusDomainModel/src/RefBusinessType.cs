using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Dalrilin.CommBus.DomainModel;

namespace Dalrilin.CommBus.DomainModel
{
    /// <summary>
    /// Only the table name is set; every mapped column comes from BaseEntity.
    /// </summary>
    [Table("REF_BUSINESS_TYPE")]
    public class RefBusinessType : Dalrilin.DomainModel.BaseEntity
    {
    }
}
