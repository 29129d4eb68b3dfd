/*
 * Entity for a counterparty. It holds a required code and name, a required start and end CIF id
 * pair, and a type reached through Counter_Part_TypeId and CounterPart_Type. Its CIF_Registers
 * collection holds the CIF_Register rows that point back to it.
 */
#region NAMESPACES
using Dalrilin.DomainModel;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
#endregion

namespace Dalrilin.CommBus.ACCMT.DomainModel
{
    #region CLASS

    public class Counter_Part : BaseEntity
    {
        #region KEY
        [DatabaseGenerated(DatabaseGeneratedOption.Identity)]
        public long Id { get; set; }
        #endregion

        #region FIELD
        /// <summary>
        /// [Required] on a non-nullable long never fails validation, because the value can never be
        /// null; a 0 still passes.
        /// </summary>
        [Required]
        public long CP_CIF_ID_Start { get; set; }
        [Required]
        public long CP_CIF_ID_End { get; set; }
        [Required]
        [StringLength(20)]
        public string CP_Code { get; set; }
        [Required]
        [StringLength(50)]
        public string CP_Name { get; set; }
        public bool IsManual { get; set; }
        [StringLength(120)]
        public string CP_Code_Preview { get; set; }

        [Required]
        public long Counter_Part_TypeId { get; set; }
        public Counter_Part_Type CounterPart_Type { get; set; }

        public ICollection<CIF_Register> CIF_Registers { get; set; }
        #endregion
    }
    #endregion
}
