/*
 * Defines an account entity. It links to a CIF register row and an account type through Int64
 * foreign keys, each paired with a navigation property. It also carries a currency code, a decimal
 * system balance, an int reference type, and the collection of its sub-account types.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Dalrilin.DomainModel;

namespace Dalrilin.CommBus.ACCMT.DomainModel
{
    public class Master_Account : BaseEntity
    {
        [DatabaseGenerated(DatabaseGeneratedOption.Identity)]
        public Int64 Id { get; set; }

        [Required, StringLength(50)]
        public String Name { get; set; }

        /// <summary>
        /// ForeignKey ties this id to the Cif_Reg navigation property. The id is a non-nullable
        /// Int64, so Required never fails validation and an unset id simply stays 0.
        /// </summary>
        [ForeignKey("Cif_Reg")]
        [Required]
        public Int64 Cif_Reg_Id { get; set; }

        /// <summary>
        /// The CIF number string is kept alongside Cif_Reg_Id; nothing in this class keeps the two
        /// in step.
        /// </summary>
        [Required, StringLength(20)]
        public String CIFNumber { get; set; }
        public CIF_Register Cif_Reg { get; set; }

        [ForeignKey("Acc_Type")]
        [Required]
        public Int64 Acc_Type_Id { get; set; }
        public Account_Type Acc_Type { get; set; }

        [Required, StringLength(20)]
        public String Currency_Code { get; set; }

        public String Account_Code_Preview { get; set; }

        public String Description { get; set; }

        /// <summary>
        /// A plain decimal with no validation attributes, so negative and zero balances are
        /// accepted.
        /// </summary>
        public Decimal System_Balance { get; set; }

        public int RefType { get; set; } 

        public ICollection<SubAccount_Type> SubAccountTypes { get; set; }
    }
}
