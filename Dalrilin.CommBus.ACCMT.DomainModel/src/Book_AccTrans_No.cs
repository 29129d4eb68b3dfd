/*
 * Entity that links a TicketId to a RefTrans_Code and AccTrans_No, the same pair
 * Account_Transaction carries; Id is database-generated and RefTrans_Code is required, at most 60
 * characters.
 */
#region NAMESPACES
using Dalrilin.DomainModel;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
#endregion

namespace Dalrilin.CommBus.ACCMT.DomainModel
{
    #region CLASS

    public class Book_AccTrans_No : BaseEntity
    {
        #region KEY
        [DatabaseGenerated(DatabaseGeneratedOption.Identity)]
        public long Id { get; set; }
        #endregion

        #region FIELD
        public string TicketId { get; set; }
        [Required]
        [StringLength(60)]
        public string RefTrans_Code { get; set; }
        public int AccTrans_No { get; set; }
        #endregion
    }
    #endregion
}
