/*
 * Plain data carriers with no base class, attributes or behaviour, shaped for office stock and
 * transaction query results. They hold balances per currency and office, teller drawer totals, and
 * several projections of account mutation lines that repeat the Mutation_Account, Status,
 * Currency_Code and TransType_Code fields at different levels of detail.
 */
using System;
using System.Collections.Generic;

namespace Dalrilin.CommBus.ACCMT.DomainModel
{
    /// <summary>
    /// Only the current and will-in balances have IDR counterparts; will-out and out-of-stock
    /// balances come in a single form.
    /// </summary>
    public class MyOfficeStockNTransaction
    {
        public Decimal Current_Balance { get; set; }
        public Decimal Current_Balance_IDR { get; set; }
        public Decimal Will_Out_Current_Balance { get; set; }
        public Decimal Will_In_Current_Balance { get; set; }
        public Decimal Will_In_Current_Balance_IDR { get; set; }
        public Decimal Out_Stock_Current_Balance { get; set; }

        public String Curr_Code { get; set; }
        public String Office_Code { get; set; }

    }

    /// <summary>
    /// The office is held in a field named Office here, but Office_Code in the other classes.
    /// </summary>
    public class MyTellerCashDrawerStock
    {
        public Decimal Teller_Current_Balance_IDR { get; set; }
        public Decimal Teller_Hutang_Balance_IDR { get; set; }

        public String Curr_Code { get; set; }
        public String Office { get; set; }
        public Int64 TellerId { get; set; }

        public Decimal TotalCashier_StockIDR { get; set; }
    }

    /// <summary>
    /// Carries both raw ids (MS_Account_Id, SubAccId) and the loaded objects (Ms_Account,
    /// SubAccTypes); nothing here checks that the ids match those objects, so a caller filling one
    /// must fill the other consistently.
    /// </summary>
    public class MyOfficeTransStock
    {
        public String RefTrans_Code { get; set; }
        public Int32 AccTrans_No { get; set; }
        public Decimal Mutation_Account { get; set; }
        public Int64 Id { get; set; }
        public Int64 MS_Account_Id { get; set; }
        public Int32 Status { get; set; }
        public String Currency_Code { get; set; }
        public String CP_Code { get; set; }
        public Int64 Ref_Id { get; set; }

        public IList<SubAccount_Type> SubAccTypes { get; set; }
        public Int64 SubAccId { get; set; }
        public String TransType_Code { get; set; }
        public Master_Account Ms_Account { get; set; }
        public String CIFNumberFrom { get; set; }
        public String CIFNumberTo { get; set; }
        public Int64 CIFRegIdFrom { get; set; }
        public String Acc_TypeCode { get; set; }
    }

    /// <summary>
    /// Identifies the counterpart by CifRegId alone, with no CIF number strings, so rows group by
    /// registry id.
    /// </summary>
    public class MyOfficeTransStockRekap
    {
        public Decimal Mutation_Account { get; set; }
        public Int64 MS_Account_Id { get; set; }
        public Int32 Status { get; set; }
        public String Currency_Code { get; set; }
        public Int64 CifRegId { get; set; }
        public String TransType_Code { get; set; }
    }

    public class HutangPiutangHoCabang
    {
        public Decimal Mutation_Account { get; set; }
        public Int64 MS_Account_Id { get; set; }
        public Int32 Status { get; set; }
        public String Currency_Code { get; set; }
        public String CP_Code { get; set; }
        public String TransType_Code { get; set; }
        public String CIFNumberFrom { get; set; }
        public String CIFNumberTo { get; set; }
        public Int64 CIFRegIdFrom { get; set; }
        /// <summary>
        /// Unlike MS_Account_Id, this target account id is nullable, so a row may have no target
        /// account and readers must handle null.
        /// </summary>
        public Int64? MS_AccountTo_Id { get; set; }
    }
    
    /// <summary>
    /// Holds only codes and amounts, with no account or CIF ids, so rows cannot be traced back to a
    /// specific account.
    /// </summary>
    public class MyOfficeTransStockAll
    {
        public Decimal Mutation_Account { get; set; }
        public String Currency_Code { get; set; }
        public String CP_Code { get; set; }
        public String CP_Type_Code { get; set; }
        public String AccType_Code { get; set; }
        public String TransType_Code { get; set; }
        public Int32 Status { get; set; }
    }
    
    public class CustAgentBalance
    {
        /// <summary>
        /// Nullable, unlike MS_Account_Id in the same class, so a balance row may carry no customer
        /// or agent id.
        /// </summary>
        public long? CustAgentId { get; set; }
        public String CIF_Number { get; set; }
        public String CustOrAgent_Name { get; set; }
        public Decimal Mutation_Account { get; set; }
        public String Currency_Code { get; set; }
        public Int64 MS_Account_Id { get; set; }
        public String AccType_Code { get; set; }

    }
}
