/*
 * Declares the query contract for Account_Transaction records, on top of the generic members
 * inherited from IRepository<Account_Transaction>. Lookups are keyed by a reference transaction
 * code string, a long master account id, lists of long CIF register ids, account type codes,
 * counter-part type codes and currency codes. Results come back in several shapes: entity lists, a
 * single entity, a decimal balance, an int maximum, and the projection types MyOfficeTransStock,
 * MyOfficeTransStockRekap, MyOfficeTransStockAll, StockDealing_ByCurrCode, CustAgentBalance and
 * AccStatements. Many queries come in families with the same leading parameters, where an _OneDay
 * or _withDT variant adds one DateTime argument to the base query.
 */
using Dalrilin.CommBus.ACCMT.DomainModel;
using Dalrilin.DAL.Interface.Repositories;
using System.Collections.Generic;

namespace Dalrilin.CommBus.ACCMT.DAL.Interface
{
    public interface IAccountTransactionRepository : IRepository<Account_Transaction>
    {
        /// <summary>
        /// Returns a list rather than one entity, so the contract allows zero or several rows for a
        /// code and number pair.
        /// </summary>
        IList<Account_Transaction> GetAccTransactionsByNumber(string _RefTransCode, int _AccTransNo);
        IList<Account_Transaction> GetAccTransactionsByTranCode(string _RefTransCode);
        /// <summary>
        /// The return type is a plain int, not int?, so an implementation has to express the case
        /// where the code has no rows as some int value.
        /// </summary>
        int GetAccTransMaxNo(string _RefTransCode);
        /// <summary>
        /// This is the single-entity form of the three-argument GetAccTransactionsListForUpdate
        /// overload below, with the same parameters in the same order.
        /// </summary>
        Account_Transaction GetAccTransactionsForUpdate(string _RefTransCode, long _MasterAccId, int status);
        /// <summary>
        /// The two overloads share a name and differ only by the long _MasterAccId in the middle,
        /// so a call is bound to one or the other by its argument count.
        /// </summary>
        IList<Account_Transaction> GetAccTransactionsListForUpdate(string _RefTransCode, int status);
        IList<Account_Transaction> GetAccTransactionsListForUpdate(string _RefTransCode, long _MasterAccId, int status);
        IList<Account_Transaction> GetAccTransactionsList();
        /// <summary>
        /// Takes an account id and an int status and returns the total as a decimal, not a list of
        /// rows.
        /// </summary>
        decimal GetAccTransBalanceByStatus(long AccId, int status);
        IList<Account_Transaction> GetAccTransactionsByMSAccId(long _MSAccId);
        IList<Account_Transaction> GetAccTransactionsByAccToAcc(long _MSAccIdFrom, long _MSAccIdTo);
        List<MyOfficeTransStock> GetOfficeTransStock();
        List<MyOfficeTransStock> GetUserTransStock(string _officecode);
        List<MyOfficeTransStock> GetOfficeTransStockbyKurs(string currencycode);
        /// <summary>
        /// Returns MyOfficeTransStock projections, while GetAccTransByAccTypeCodeWithCurr on the
        /// next line takes an extra currency code and returns Account_Transaction entities.
        /// </summary>
        List<MyOfficeTransStock> GetTransByAccTypeCode(string _AccTypeCode, string CP_Type);
        List<Account_Transaction> GetAccTransByAccTypeCodeWithCurr(string _AccTypeCode, string CP_Type, string currcode);
        /// <summary>
        /// Same as GetAccTransByAccTypeCodeWithCurr but without the account type code parameter.
        /// </summary>
        List<Account_Transaction> GetAccTransByAccTypeCodeWithCurr_AgentOverseas(string CP_Type, string currcode);
        /// <summary>
        /// These two take a List&lt;string&gt; of counter-part types instead of the single CP_Type
        /// string used by the two methods above.
        /// </summary>
        List<MyOfficeTransStock> GetTransByAccTypeCodeNListCPType(string _AccTypeCode, List<string> CP_Types);
        List<Account_Transaction> GetAccTransByAccTypeCodeNListCPTypeWtihCurr(string _AccTypeCode, List<string> CP_Types, string currcode);
        /// <summary>
        /// Adds a single CP_Code and a basecurr string to the account type code and counter-part
        /// type list.
        /// </summary>
        List<MyOfficeTransStock> GetTodayIDRPosition(string _AccTypeCode, List<string> CP_Types, string CP_Code, string basecurr);
        IList<AccStatements> GetAccTransactionsListByFilter(string AcctypeCode, string CurrencyCode, string CIFNo);
        /// <summary>
        /// Takes the same three string filters as GetAccTransactionsListByFilter, plus a DateTime
        /// pair for the from and to bounds.
        /// </summary>
        IList<AccStatements> GetAccTransactionsListByFilter_withRangeDate(string AcctypeCode, string CurrencyCode, string CIFNo, System.DateTime dateFrom, System.DateTime dateTo);
        IList<AccStatements> GetCustomerMutationByFilter(string AcctypeCode, string CurrencyCode, string CIFNo);
        /// <summary>
        /// The master account ids are nullable longs, so the list itself may contain null entries
        /// next to the reference codes.
        /// </summary>
        IList<AccStatements> GetCustomerMutationByRefMasterAccount(List<long?> _MsAccountId, List<string> _RefTransCode);
        List<MyOfficeTransStock> GetOfficeTransByAccTypeCode(string _AccTypeCode);
        List<MyOfficeTransStock> GetTransByCIFNAccType(string _CifNumber, string _AccTypeCode);
        /// <summary>
        /// This form takes one CIF number string; the TransType2 forms below take a
        /// List&lt;long&gt; of CIF register ids instead.
        /// </summary>
        List<MyOfficeTransStock> GetTransBy_CIF_AccType_TransType(string _CifNumber, string _AccTypeCode, List<string> _TransTypes);
        List<Account_Transaction> GetTransBy_CIF_AccType_TransType2(List<long> _CifRegId, string _AccTypeCode, List<string> _TransTypes);
        /// <summary>
        /// The _OnlyLocking forms add a list of reference transaction codes after the trans types.
        /// </summary>
        List<Account_Transaction> GetTransBy_CIF_AccType_TransType2_OnlyLocking(List<long> _CifRegId, string _AccTypeCode, List<string> _TransTypes, List<string> RefTransCodeList);

        /// <summary>
        /// The _OneDay form takes its date as DataDate and the _withDT form as dt; both put it
        /// last, after the reference code list.
        /// </summary>
        List<Account_Transaction> GetTransBy_CIF_AccType_TransType2_OnlyLocking_OneDay(List<long> _CifRegId, string _AccTypeCode, List<string> _TransTypes, List<string> RefTransCodeList, System.DateTime DataDate);
        List<Account_Transaction> GetTransBy_CIF_AccType_TransType2_OnlyLocking_withDT(List<long> _CifRegId, string _AccTypeCode, List<string> _TransTypes, List<string> RefTransCodeList, System.DateTime dt);

        /// <summary>
        /// The _NoLocking_QP family returns MyOfficeTransStockRekap projections rather than
        /// Account_Transaction entities, with the same four leading parameters as the _OnlyLocking
        /// forms.
        /// </summary>
        List<MyOfficeTransStockRekap> GetTransBy_CIF_AccType_TransType2_NoLocking_QP(List<long> _CifRegId, string _AccTypeCode, List<string> _TransTypes, List<string> RefTransCodeList);
        List<MyOfficeTransStockRekap> GetTransBy_CIF_AccType_TransType2_NoLocking_QP_OneDay(List<long> _CifRegId, string _AccTypeCode, List<string> _TransTypes, List<string> RefTransCodeList, System.DateTime DataDate);
        List<MyOfficeTransStockRekap> GetTransBy_CIF_AccType_TransType2_NoLocking_QP_New(List<long> _CifRegId, string _AccTypeCode, List<string> _TransTypes, List<string> RefTransCodeList);
        List<MyOfficeTransStockRekap> GetTransBy_CIF_AccType_TransType2_NoLocking_QP_Only_Dropping(List<long> _CifRegId, string _AccTypeCode, List<string> _TransTypes, List<string> RefTransCodeList);
        List<MyOfficeTransStockRekap> GetTransBy_CIF_AccType_TransType2_NoLocking_QP_withDT(List<long> _CifRegId, string _AccTypeCode, List<string> _TransTypes, List<string> RefTransCodeList, System.DateTime dt);
        /// <summary>
        /// Here the currency code comes second, between the CIF id list and the account type code,
        /// whereas GetAccTransByAccTypeCodeWithCurr puts it last, so positional arguments cannot be
        /// copied between the two.
        /// </summary>
        List<Account_Transaction> GetTransBy_CIF_AccType_TransTypewithCurr(List<long> _CifRegId, string currcode, string _AccTypeCode, List<string> _TransTypes);

        /// <summary>
        /// One DateTime here, a from and to pair in the next method, both keyed by the master
        /// account id.
        /// </summary>
        IList<Account_Transaction> GetAccTransactionsByMSAccIdWithDate(long _MSAccId, System.DateTime dt);
        IList<Account_Transaction> GetAccTransactionsByMSAccIdWithDateFromTo(long _MSAccId, System.DateTime df, System.DateTime dt);
        IList<Account_Transaction> GetAgentSaldoToday(long _MSAccId);
        IList<Account_Transaction> GetAgentSaldo(long _MSAccId);

        IList<Account_Transaction> GetSaldoAwalCustOrAgent(long _MSAccId);
        /// <summary>
        /// The TypeCodes list and the isInclude flag are passed together with the master account
        /// id.
        /// </summary>
        IList<Account_Transaction> GetAccTransactionsByMSAccId_TypeCode(long _MSAccId, List<string> TypeCodes, bool isInclude);

        IList<Account_Transaction> GetAccTransactionsByCIFNAccType(long CifRegId, string AccTypeCode);

        List<MyOfficeTransStock> GetOfficeTransStockbyKurs_QP(string currencycode, string cp_code);
        /// <summary>
        /// Unlike GetAccTransBalanceByStatus, this takes no status and returns a list of
        /// MyOfficeTransStock projections instead of a decimal.
        /// </summary>
        List<MyOfficeTransStock> GetAccTransBalanceByStatus_QP(long AccId);
        /// <summary>
        /// The account type code comes first and the single CIF register id second, the reverse of
        /// the TransType2 forms above.
        /// </summary>
        List<StockDealing_ByCurrCode> GetTransBy_CIF_AccType_TransType2_QP(string _AccTypeCode, long Cifregid);
        List<StockDealing_ByCurrCode> GetTransBy_CIF_AccType_TransType3_Status_QP(string _AccTypeCode, long Cifregid);
        /// <summary>
        /// Takes a List&lt;string&gt; of account type codes and a single CIF register id, the
        /// reverse of the TransType2 forms, which take a single type code and a list of ids.
        /// </summary>
        List<MyOfficeTransStockAll> GetTransAllAccTypeCode_ByCifRegId_QP(List<string> _AccTypeCode, long Cifregid, List<string> _TransTypes);
        List<MyOfficeTransStockAll> GetTransAllAccTypeCode_ByCifRegId_QP_OneDay(List<string> _AccTypeCode, long Cifregid, List<string> _TransTypes, System.DateTime DataDate);
        List<MyOfficeTransStockAll> GetTransAllAccTypeCode_ByCifRegId_QP_withDT(List<string> _AccTypeCode, long Cifregid, List<string> _TransTypes, System.DateTime dt);
        List<MyOfficeTransStockAll> GetTransAllAccTypeCode_QP(List<string> AccType_Code, List<string> CP_Type_Code);
        List<MyOfficeTransStockAll> GetTransAllAccTypeCode_NewCore_QP(List<string> AccType_Code, List<string> CP_Type_Code);
        /// <summary>
        /// The _NewCore family takes either one office code string or no parameters at all.
        /// </summary>
        List<MyOfficeTransStockAll> GetTransAllAccTypeCode_NewCore_StockTrans_QP(string trxOfficeCode);
        List<MyOfficeTransStockAll> GetTransAllAccTypeCode_NewCore_StockTrans_QP_OneDay(string trxOfficeCode, System.DateTime DataDate);
        List<MyOfficeTransStockAll> GetTransAllAccTypeCode_NewCore_Ranger_QP();
        List<MyOfficeTransStockAll> GetTransAllAccTypeCode_NewCore_Ranger_QP_OneDay(System.DateTime DataDate);
        List<MyOfficeTransStockAll> GetTransAllAccTypeCode_NewCore_Agent_QP();
        List<MyOfficeTransStockAll> GetTransAllAccTypeCode_NewCore_Agent_QP_OneDay(System.DateTime DataDate);
        List<MyOfficeTransStockAll> GetTransAllAccTypeCode_NewCore_Customer_Agent_QP();
        /// <summary>
        /// Here the DateTime comes first and the office code second, unlike the _OneDay form above,
        /// which puts its date last.
        /// </summary>
        List<MyOfficeTransStockAll> GetTransAllAccTypeCode_NewCore_StockTrans_QP_withDT(System.DateTime dt, string trxOfficeCode);
        List<MyOfficeTransStockAll> GetTransAllAccTypeCode_NewCore_Ranger_QP_withDT(System.DateTime dt);
        List<MyOfficeTransStockAll> GetTransAllAccTypeCode_NewCore_Agent_QP_withDT(System.DateTime dt);
        List<MyOfficeTransStockAll> GetTransAllAccTypeCode_NewCore_Customer_Agent_QP_withDT(System.DateTime dt);
        /// <summary>
        /// Same two lists as GetTransAllAccTypeCode_QP, plus a trailing dt.
        /// </summary>
        List<MyOfficeTransStockAll> GetTransAllAccTypeCode_QP_withDT(List<string> AccType_Code, List<string> CP_Type_Code, System.DateTime dt);
        List<MyOfficeTransStock> GetOfficeTransStock_QP();
        List<MyOfficeTransStock> GetOfficeTransStock_NoWillIn_QP();
        List<MyOfficeTransStock> GetOfficeTransStock_NoWillIn_QP_OneDay(System.DateTime DataDate);
        List<MyOfficeTransStock> GetOfficeTransStock_QP_withDT(System.DateTime dt);
        List<MyOfficeTransStock> GetOfficeTransStock_NoWillIn_QP_withDT(System.DateTime dt);
        List<MyOfficeTransStock> GetOfficeTransStock_SingleOffice_QP(string OfficeCode);
        List<MyOfficeTransStock> GetOfficeTransStockByOfficeDT_QP(string OfficeCode, System.DateTime dt);
        /// <summary>
        /// Takes only a list of reference transaction codes, with no office or account filter.
        /// </summary>
        List<MyOfficeTransStock> GetOfficeTransStock_Locking_QP(List<string> RefTransCode);
        List<MyOfficeTransStock> GetOfficeTransStock_Locking_QP_OneDay(List<string> RefTransCode, System.DateTime DataDate);
        List<MyOfficeTransStock> GetOfficeTransStock_Locking_QP_withDT(List<string> RefTransCode, System.DateTime dt);
        /// <summary>
        /// Takes one counter-part type code string, where GetTransAllAccTypeCode_QP takes a list,
        /// and returns CustAgentBalance rows.
        /// </summary>
        List<CustAgentBalance> GetAllBalanceByMSAccIdWithDate_QP(List<string> AccType_Code, string CP_Type_Code, System.DateTime dt);

        /// <summary>
        /// The first form returns Account_Transaction entities; the _HP_QP, _BN_QP and _BNHP_QP
        /// forms return MyOfficeTransStock projections.
        /// </summary>
        IList<Account_Transaction> GetHutangPiutangHOCabang(List<long> _CifRegId, string _AccTypeCode, List<string> _TransTypes);
        IList<MyOfficeTransStock> GetHutangPiutangHOCabang_HP_QP(List<long> _CifRegId, string _AccTypeCode, List<string> _TransTypes);
        IList<MyOfficeTransStock> GetHutangPiutangHOCabang_BN_QP(List<long> _CifRegId, string _AccTypeCode, List<string> _TransTypes);
        /// <summary>
        /// The _BNHP_QP form takes no account type code, only the CIF id list and trans types.
        /// </summary>
        IList<MyOfficeTransStock> GetHutangPiutangHOCabang_BNHP_QP(List<long> _CifRegId, List<string> _TransTypes);

        IList<MyOfficeTransStock> GetAccTransactionsByMSAccId_QP(long _MSAccId);

        IList<MyOfficeTransStock> GetAccTransactionsByMSAccId_QP_withDT(long _MSAccId, System.DateTime dt);

        /// <summary>
        /// Same parameter and return types as GetAccTransactionsByTranCode; only the names tell
        /// them apart.
        /// </summary>
        IList<Account_Transaction> GetAccTransactionsByRefTransCode(string _RefTransCode);
    }
}
