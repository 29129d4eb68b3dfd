using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Dalrilin.CommBus.DomainModel;

namespace Dalrilin.CommBus.DomainModel
{
    /// <summary>
    /// Maps only the table name; columns come from BaseEntity.
    /// </summary>
    [Table("REF_ID_TYPE")]
    public class RefIdType : Dalrilin.DomainModel.BaseEntity
    {
    }
}
