/*
 * Shared constants and enums for the accounting domain: format strings for account numbers and
 * setting names, fixed setting keys, three-digit code sets for transaction types, counterpart
 * types and account types, and numbered enums for statuses and trade kinds. Being const, each
 * string and number is copied into the compiled callers, so a changed value takes effect only
 * after those callers are rebuilt. The code sets all use zero-padded strings starting at "001", so
 * the same text, such as "003", appears in several sets.
 */
using System;

namespace Dalrilin.CommBus.ACCMT.DomainModel
{
    public static class AccFormat
    {
        /// <summary>
        /// Four placeholders joined by hyphens; string.Format(formatAccountNumber, "a", "b", "c",
        /// "d") gives "a-b-c-d", and fewer than four arguments throws FormatException.
        /// </summary>
        public const String formatAccountNumber = "{0}-{1}-{2}-{3}";

    }

    public static class SystemBaseSetting
    {
        public const String default_Country = "SYSTEM_COUNTRY";
        /// <summary>
        /// Holds the ISO 4217 code for the Indonesian rupiah.
        /// </summary>
        public const String defaultcurrcode = "IDR";

        public const String defaultsubcode = "000";
        public const String defaultremitance_subacc = "999";

        /// <summary>
        /// Placeholders {1} and {2} have no separator between them; formatting with "X", "Y", "Z"
        /// gives "X_YZ_LOCK".
        /// </summary>
        public const String formatLockingLimit = "{0}_{1}{2}_LOCK";
        /// <summary>
        /// Formatting with "X" gives "X_OFCSHIFT".
        /// </summary>
        public const String formatOfficeShift = "{0}_OFCSHIFT";

        public const String SettingOfficeShiftName = "OFFICE_SHIFT";

        /// <summary>
        /// Built like formatLockingLimit; "X", "Y", "Z" gives "X_YZ_LSELL".
        /// </summary>
        public const String formatLimitSellRate = "{0}_{1}{2}_LSELL";
        /// <summary>
        /// Formatting with "X" and "Y" gives "X_LIMIT_SELL_Y", which always contains
        /// SettingLimitSellNameLike, so that fragment matches any name built here.
        /// </summary>
        public const String SettingLimitSellName = "{0}_LIMIT_SELL_{1}";
        public const String SettingLimitSellNameLike = "_LIMIT_SELL_";
        /// <summary>
        /// Formatting with "X" and "Y" gives "X_LOCKING_LIMIT_Y", which contains
        /// SettingOFCLockingLimitLike below.
        /// </summary>
        public const String SettingOFCLockingLimit = "{0}_LOCKING_LIMIT_{1}";
        public const String SettingOFCLockingLimitLike = "_LOCKING_LIMIT_";

        public const String BackOfficeGSCode = "BACKOFFICE_ROLE";

        public const String SettingApprovalName = "APPROVAL_ROLE";
        public const String SettingApprovalDifRate1 = "DIF_RATE_LVL1";
        public const String SettingApprovalDifRate2 = "DIF_RATE_LVL2";

        public const String SettingDefaultUserMobile = "MOBILE_USER_ID";

        public const String SettingOfficeTransDuration = "OFFICE_TRANS_DUR";

        public const String SettingBalancingKeperluan = "KEPERLUAN_BALANCING";

        /// <summary>
        /// These two keys differ only in their last digit, so swapping them swaps which setting is
        /// read.
        /// </summary>
        public const String SettingDefaultFinanceValidation = "VALIDATION_STATE_1";
        public const String SettingDefaultWhatsappNotifActiveStatus = "VALIDATION_STATE_2";



    }

    /// <summary>
    /// Transaction type codes run from "001" to "066" with no gap or repeat. They are strings, so
    /// "010" and "10" are different codes. From "053" onward, most names drop the _Type_Code
    /// suffix, and some declare the type as string instead of String; both are the same type.
    /// </summary>
    public static class System_TrxType_Code
    {
        public const String DealingBuy_Type_Code = "001";
        public const String DealingSell_Type_Code = "002";        

        public const String DroppingOffice_Type_Code = "003";
        public const String InternalLoanOffice_Type_Code = "004";                

        public const String InternalTransBuy_Type_Code = "005";
        public const String InternalTransSell_Type_Code = "006";        

        public const String PayRecvCash_Type_Code = "007";
        public const String PayOrderCash_Type_Code = "008";        
        public const String PayRecvTransfer_Type_Code = "009";
        public const String PayOrderTransfer_Type_Code = "010";        

        public const String CashierIDRReq_In_Type_Code = "011";
        public const String CashierIDRReq_Out_Type_Code = "012";

        public const String Adjustment_Type_Code = "013";

        public const String ExternalPayRecvCash_Type_Code = "014";
        public const String ExternalPayOrderCash_Type_Code = "015";


        public const String DroppingHO_Type_Code = "016";
        public const String InternalLoanCustomerOffice_Type_Code = "017";
        public const String InternalLoanCustomerHO_Type_Code = "018";

        public const String OverseasCheckOut_Type_Code = "019";
        public const String OverseasBuyBase_Type_Code = "020";
        public const String OverseasBuyTrans_Type_Code = "021";
        public const String OverseasSellBase_Type_Code = "022";
        public const String OverseasSellTrans_Type_Code = "023";
        public const String OverseasDropTrans_Type_Code = "024";
        public const String OverseasCollectTrans_Type_Code = "025";
        public const String OverseasTransferTrans_Type_Code = "026";
        public const String OverseasAdjustTrans_Type_Code = "027";
        public const String OverseasCheckIn_Type_Code = "028";

        public const String OverseasBuyTTFee_Type_Code = "029";
        public const String OverseasSellTTFee_Type_Code = "030";

        public const String OverseasBuyBaseTT_Type_Code = "031";
        public const String OverseasSellBaseTT_Type_Code = "032";
        public const String OverseasBuyTranTT_Type_Code = "033";
        public const String OverseasSellTranTT_Type_Code = "034";

        public const String RemitanceNewOrderBuy_Type_Code = "035";
        public const String RemitanceNewOrderBuyFee_Type_Code = "036";
        public const String RemitanceNewOrderSell_Type_Code = "037";
        public const String RemitanceNewOrderSellFee_Type_Code = "038";


        public const String RemitanceSellBaseAgent_Type_Code = "039";
        public const String RemitanceBuyBaseAgent_Type_Code = "040";
        public const String RemitanceSellBaseAgentFee_Type_Code = "041";
        public const String RemitanceBuyBaseAgentFee_Type_Code = "042";

        public const String RemitanceSellValasAgent_Type_Code = "043";
        public const String RemitanceBuyValasAgent_Type_Code = "044";
        public const String RemitanceSellValasAgentFee_Type_Code = "045";
        public const String RemitanceBuyValasAgentFee_Type_Code = "046";

        public const String RemitanceBuyValasCust_Type_Code = "047";
        public const String RemitanceSellValasCust_Type_Code = "048";
        public const String RemitanceSellValasCustFee_Type_Code = "049";
        public const String RemitanceBuyValasCustFee_Type_Code = "050";


        public const String RemitanceSellValasCarrier_Type_Code = "051";
        public const String RemitanceSellValasCarrierFee_Type_Code = "052";

        public const String OverseasRangerTransfer = "053";
        public const String LocalCheckOut_Type_Code = "054";

        public const String LocalCheckIn_Type_Code = "055";
        public const String TransferBalancePostingBankNote = "056";
        public const String TransferBalancePostingTititpan = "057";
        public const String FeeIdr = "058";
        public const String FeeValas = "059";

        public const string TrxStockReceive = "060";
        public const string TrxStockSentReceive= "061";
        public const string FeeBarter= "062";
        public const string FeeBarterExecution = "063";

        public const string CurrencyConversion = "064";
        public const String BC = "065";
        public const String BC_EXE = "066";
    }

    /// <summary>
    /// Fixed identifiers for one counterpart: a seven-character CIF string and four Int64 ids, all
    /// held as constants.
    /// </summary>
    public static class CP_Code_AgentFee
    {
        public const String Cif = "0020073";
        public const Int64 AgentId = 74;
        public const Int64 CustLevelId = 20;
        public const Int64 CifRegisterId = 10634;

        public const Int64 CounterPartId = 7;
    }

    /// <summary>
    /// Counterpart type codes "001" to "006" use the same text as the first transaction type and
    /// account type codes, so a stored code makes sense only alongside the set it came from.
    /// </summary>
    public static class Status_CP_Type
    {
        public const String HO = "001";
        public const String Office = "002";
        public const String Customer = "003";
        public const String Agent = "004";
        public const String User = "005";

        public const String UserCarrier = "006";
        
    }

    /// <summary>
    /// Every member has an explicit value, 1 through 29 with no gaps, so reordering the members
    /// changes nothing. No member has 0, so default(International_Trans_Code) matches no name.
    /// </summary>
    public enum International_Trans_Code
    {
        BUY_BN = 1,
        SELL_BN = 2,
        DROP = 3,
        COLLECT = 4,
        ADJUST = 5,
        TRANSFER = 6,
        BUY_TT = 7,
        SELL_TT = 8,
        BUY_FEE = 9,
        PENGANTARAN_BELI = 10,
        PENGANTARAN_JUAL = 11,
        AGENT_PENGANTARAN_BELI = 12,
        AGENT_PENGANTARAN_JUAL = 13,
        BALANCING =14,
        SELL_FEE = 15,
        BUY_BN_LOCAL = 16,
        SELL_BN_LOCAL = 17,
        VOID_COLLECT = 18,
        VOID_DROP = 19,
        // Codes of the overseas agent lines (Trx_Overseas_D.Overseas_TransCode) that
        // Trx_OverseasService recalculates; no stored value shows their numbers, so they follow
        // on in the order that service first names them.
        Buy_Foreign_Bankotes_On_Account = 20,
        Buy_Invisible_Currency = 21,
        Sell_Foreign_Bankotes_On_Account = 22,
        Sell_Invisible_Currency = 23,
        Pay_Off_From_Customer_Receipt = 24,
        Pay_To_Travellers_Receipt = 25,
        Buy_Foreign_Bankotes = 26,
        Sell_Foreign_Bankotes = 27,
        Buy_Outstanding_USD_Payment = 28,
        Pay_Off_Customer_Outstanding_USD_Payment = 29
    }

    /// <summary>
    /// Values 1 to 4 with no member for 0, so an unset field of this type holds a value outside the
    /// named set.
    /// </summary>
    public enum Status_BankNote
    {
        In_Stock = 1,
        Will_In = 2,
        Will_Out = 3,
        Out_Stock = 4,         
    }

    /// <summary>
    /// Numbered 1 to 4 like Status_BankNote; 0 names no member.
    /// </summary>
    public enum Status_RefType
    {
        RefType_Customer = 1,
        RefType_Office = 2,
        RefType_Agent = 3,
        RefType_User = 4,
    }

    /// <summary>
    /// External is 0, so an unassigned field of this type reads as External.
    /// </summary>
    public enum Trx_Order_Source
    {
        External = 0,
        HO_Internal = 1,
        Mobile = 2,

    }

    /// <summary>
    /// Cash is 0 and so is the default value of an unset field.
    /// </summary>
    public enum TrxBranchAdjustment_Type
    {
        Cash = 0,
        Bank = 1
    }

    /// <summary>
    /// Account type codes "001" to "006", each distinct within this set.
    /// </summary>
    public static class Code_ACC_Type
    {
        public const String BankNotes_AccType_Code = "001";
        public const String TT_AccType_Code = "002";
        public const String HutangPiutang_AccType_Code = "003";

        public const String BankAccounts_AccType_Code = "004";

        public const String HutangPiutangTT_AccType_Code = "005";
        public const String TitipanTransaksi_AccType_Code = "006";
    }

    /// <summary>
    /// Text codes, unlike the numeric-string codes in the other sets.
    /// </summary>
    public static class CP_Code_FixType
    {
        public const String AgentType = "AGENT";
        public const String UserCarrierType = "SMHO";
    }
}
