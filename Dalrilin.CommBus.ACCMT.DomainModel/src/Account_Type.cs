/*
 * Lookup entity for an account type: a database-generated Id, a required code of up to 20
 * characters, a required name of up to 50, a description of any length and an IsActive flag.
 */
#region NAMESPACES
using Dalrilin.DomainModel;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
#endregion

namespace Dalrilin.CommBus.ACCMT.DomainModel
{
    #region CLASS

    public class Account_Type : BaseEntity
    {
        #region KEY
        [DatabaseGenerated(DatabaseGeneratedOption.Identity)]
        public long Id { get; set; }
        #endregion

        #region FIELD
        [Required]
        [StringLength(20)]
        public string AccType_Code { get; set; }
        [Required]
        [StringLength(50)]
        public string Name { get; set; }
        public string Description { get; set; }
        public bool IsActive { get; set; }
        #endregion        
    }
    #endregion
}
