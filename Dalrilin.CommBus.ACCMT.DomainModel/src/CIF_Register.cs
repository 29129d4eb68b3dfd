/*
 * Entity for a registered CIF: a required number of at most seven characters and a required name,
 * linked to its Counter_Part through Counter_Part_Id; Counter_Part in turn holds a CIF_Registers
 * collection.
 */
#region NAMESPACES
using Dalrilin.DomainModel;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
#endregion

namespace Dalrilin.CommBus.ACCMT.DomainModel
{
    #region CLASS

    public class CIF_Register : BaseEntity
    {
        #region KEY
        [DatabaseGenerated(DatabaseGeneratedOption.Identity)]
        public long Id { get; set; }
        #endregion

        #region FIELD
        [Required]
        [StringLength(7)]
        public string CIF_Number { get; set; }
        [Required]
        [StringLength(50)]
        public string Name { get; set; }

        [Required]
        public long Counter_Part_Id { get; set; }
        public Counter_Part CounterPart { get; set; }

        public bool IsActive { get; set; }
        public long? Ref_Id { get; set; }
        /// <summary>
        /// The Column attribute stores this property under the column name MEGA_CIF_REG_ID instead
        /// of its property name.
        /// </summary>
        [Column("MEGA_CIF_REG_ID")]
        public long? MegaCifRegId { get; set; }
        #endregion
    }
    #endregion
}
