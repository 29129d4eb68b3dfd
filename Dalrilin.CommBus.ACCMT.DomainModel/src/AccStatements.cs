/*
 * Flat read model for one row of an account statement. It joins the fields of a posted transaction
 * with display data: customer and counterparty names, bank account details and text that is
 * already formatted. It has no data annotations and does not derive from BaseEntity, so nothing in
 * the class maps it to a table or validates it, and whoever builds it must fill every property.
 */
#region NAMESPACES
using Dalrilin.DomainModel;
using System;
#endregion

namespace Dalrilin.CommBus.ACCMT.DomainModel
{
    #region CLASS
    public class AccStatements
    {
        #region FIELD
        public long Id { get; set; }
        public string RefTrans_Code { get; set; }        
        public int AccTrans_No { get; set; }
        public string Account_Code_Preview { get; set; }
        public string CifNumber { get; set; }
        public string CifReqName { get; set; }
        public string Currency_Code { get; set; }
        /// <summary>
        /// Raw amount. Mutation_Account_View, StatusView and TglStatementView hold the display text
        /// for the amount, status and date, and this class does nothing to keep them matched to the
        /// raw values.
        /// </summary>
        public decimal Mutation_Account { get; set; }
        public string Mutation_Account_View { get; set; }
        public int Status { get; set; }
        public string StatusView { get; set; }
        public string Description { get; set; }        
        public string SubAccCode { get; set; }
        public long SubAccTypeId { get; set; }
        public DateTime TglStatement { get; set; }
        public string TglStatementView { get; set; }
        public string UserCRT { get; set; } 
        public string TransTypeCode { get; set; }  
        public string OfficeCode { get; set; }
        public string Notes { get; set; }
        public string CifFromName { get; set; }
        public string CifToName { get; set; }
        /// <summary>
        /// A string, unlike the decimal amount above, so it holds a total that is already
        /// formatted.
        /// </summary>
        public string Total_Mutation_Account { get; set; }
        public string BankAccountNoFrom { get; set; }
        public string BankAccountNoTo { get; set; }
        public string BankAccountNameFrom { get; set; }
        public string BankAccountNameTo { get; set; }
        public string BankFrom { get; set; }
        public string BankTo { get; set; }
        public long MsAccount { get; set; }
        public long? MsAccountTo { get; set; }
        public string AccType { get; set; }
        public string RefOffice { get; set; }
        #endregion
    }
    #endregion
}
