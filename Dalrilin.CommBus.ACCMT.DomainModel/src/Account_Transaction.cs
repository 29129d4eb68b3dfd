/*
 * Persisted account transaction, mapped through data annotation attributes. The database assigns
 * Id, and RefTrans_Code is required and capped at 60 characters. MS_Account_Id is a required key
 * that the ForeignKey attribute ties to the MS_Account navigation. RefTrans_Code and AccTrans_No
 * appear again in Book_AccTrans_No and AccStatements.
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

    public class Account_Transaction : BaseEntity
    {
        #region KEY
        [DatabaseGenerated(DatabaseGeneratedOption.Identity)]
        public long Id { get; set; }
        #endregion

        #region FIELD
        [Required]
        [StringLength(60)]
        public string RefTrans_Code { get; set; }
        public int AccTrans_No { get; set; }
        [StringLength(60)]
        public string Trans_Index { get; set; }

        [ForeignKey("MS_Account")]
        [Required]
        public long MS_Account_Id { get; set; }
        public Master_Account MS_Account { get; set; }
        /// <summary>
        /// The destination account is a nullable id with no navigation or ForeignKey attribute, so
        /// it is stored as a plain value and a null means no destination account.
        /// </summary>
        public long? MS_AccountTo_Id { get; set; }
        public string CIFNumberFrom { get; set; }
        public string CIFNumberTo { get; set; }
        public decimal Mutation_Account { get; set; }
        public long SubAccType_Id { get; set; }
        public int Status { get; set; }
        public string Description { get; set; }
        public string OfficeCode { get; set; }
        [StringLength(20)]
        public string Trans_TypeCode { get; set; }
        [StringLength(10)]
        public string CompanyName { get; set; }
        public long? RefDenomId { get; set; }
        [StringLength(8)]
        public string RefOfficeCode { get; set; }
        #endregion
    }
    #endregion
}
