/*
 * Lookup entity for a kind of counterparty, with a required code of up to 20 characters and a
 * required name of up to 50.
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

    public class Counter_Part_Type : BaseEntity
    {

        #region KEY
        [DatabaseGenerated(DatabaseGeneratedOption.Identity)]
        public long Id { get; set; }
        #endregion

        #region FIELD
        [Required]
        [StringLength(20)]
        public string CounterPartType_Code { get; set; }
        [Required]
        [StringLength(50)]
        public string CP_Type_Name { get; set; }
        #endregion

        #region NAVIGATION PROPERTIES

        /// <summary>
        /// Declared virtual, unlike Counter_Part.CIF_Registers, so a runtime proxy can override it,
        /// for example to load it lazily.
        /// </summary>
        public virtual ICollection<Counter_Part> CounterParts { get; set; }

        #endregion

    }
    #endregion
}
