/*
 * Builds the read-side queries of the account-transaction repository. Small private filters each
 * add a Where to an IQueryable over the class's context.Account_Transactions, so stacking them
 * only narrows the set. Nothing reaches the database until a closing step runs the chain: either a
 * ToList with Include of MS_Account for entity rows, or one of the To... projections, which also
 * end in ToList. Grouped projections sum Mutation_Account in SQL per key and return only the keyed
 * fields and the sum. The two static code lists are read-only and shared by every call.
 */
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using Dalrilin.CommBus.ACCMT.DomainModel;

namespace Dalrilin.CommBus.ACCMT.DAL
{
    /// <summary>
    /// The stock, balance and statement queries of IAccountTransactionRepository. Words in the
    /// method names stand for one filter each: CIF = the account's CIF register (or CIF number
    /// when a string), AccType = the account type code, TransType = Trans_TypeCode, CPType = the
    /// counterpart type code of the account's CIF, Curr = the account currency, Locking = the
    /// RefTrans_Code list (OnlyLocking keeps those codes, NoLocking leaves them out), OneDay = up to
    /// the end of DataDate, withDT = created at or before dt. "Office" accounts are those whose
    /// counterpart type is HO or Office, as in CounterPartRepository.GetCounterPartForOffice. The
    /// _QP methods sum Mutation_Account in the database, one row per group.
    /// </summary>
    public partial class AccountTransactionRepository
    {
        /// <summary>
        /// Read by OfficeBankNotes and GetOfficeTransByAccTypeCode; inside a query its Contains
        /// becomes an SQL IN list, so changing it changes every office stock figure in this class.
        /// </summary>
        private static readonly List<string> OfficeCPTypes = new List<string> { Status_CP_Type.HO, Status_CP_Type.Office };
        /// <summary>
        /// The two internal customer-loan transaction codes (office and HO); used only by
        /// NewCoreStockTrans to pick the external payables rows.
        /// </summary>
        private static readonly List<string> HPEksTransTypes = new List<string> { System_TrxType_Code.InternalLoanCustomerOffice_Type_Code, System_TrxType_Code.InternalLoanCustomerHO_Type_Code };

        #region Filters

        /// <summary>
        /// Starting point of nearly every query here. The navigation path MS_Account.Acc_Type is
        /// turned into joins by Entity Framework, so the account and its type never need loading
        /// for the filter.
        /// </summary>
        private IQueryable<Account_Transaction> ByAccType(string _AccTypeCode)
        {
            return context.Account_Transactions.Where(b => b.MS_Account.Acc_Type.AccType_Code == _AccTypeCode);
        }

        /// <summary>
        /// Exact match on a single counterpart type code of the account's CIF register; the
        /// list-based methods build their own Contains instead.
        /// </summary>
        private IQueryable<Account_Transaction> ByAccTypeCPType(string _AccTypeCode, string CP_Type)
        {
            return ByAccType(_AccTypeCode).Where(b => b.MS_Account.Cif_Reg.CounterPart.CounterPart_Type.CounterPartType_Code == CP_Type);
        }

        /// <summary>
        /// Each list becomes an SQL IN clause, so an empty id list or an empty transaction-type
        /// list yields no rows at all.
        /// </summary>
        private IQueryable<Account_Transaction> ByCIFAccTypeTransType(List<long> _CifRegId, string _AccTypeCode, List<string> _TransTypes)
        {
            return ByAccType(_AccTypeCode).Where(b => _CifRegId.Contains(b.MS_Account.Cif_Reg_Id) && _TransTypes.Contains(b.Trans_TypeCode));
        }

        /// <summary>
        /// Shared base of the office stock section: bank-note accounts whose counterpart type is in
        /// OfficeCPTypes, with no status or date filter yet.
        /// </summary>
        private IQueryable<Account_Transaction> OfficeBankNotes()
        {
            return ByAccType(Code_ACC_Type.BankNotes_AccType_Code).Where(b => OfficeCPTypes.Contains(b.MS_Account.Cif_Reg.CounterPart.CounterPart_Type.CounterPartType_Code));
        }

        /// <summary>
        /// Status is an int column, so the enum is cast for the comparison; every other status
        /// value passes.
        /// </summary>
        private IQueryable<Account_Transaction> NoWillIn(IQueryable<Account_Transaction> query)
        {
            return query.Where(b => b.Status != (int)Status_BankNote.Will_In);
        }

        /// <summary>
        /// Rows created before the day after DataDate, so the whole of DataDate counts.
        /// </summary>
        private static IQueryable<Account_Transaction> UpToDay(IQueryable<Account_Transaction> query, DateTime DataDate)
        {
            // LINQ to Entities in EF6 cannot translate DateTime.Date inside the expression, so the
            // cut-off is computed first. Example: DataDate 5 March 14:30 gives 6 March 00:00,
            // which keeps every row through the last tick of 5 March.
            var dayAfter = DataDate.Date.AddDays(1);
            return query.Where(b => b.DtmCrt < dayAfter);
        }

        /// <summary>
        /// Inclusive and time-sensitive, unlike UpToDay: dt of 5 March 00:00 drops everything
        /// posted later on 5 March.
        /// </summary>
        private static IQueryable<Account_Transaction> UpTo(IQueryable<Account_Transaction> query, DateTime dt)
        {
            return query.Where(b => b.DtmCrt <= dt);
        }

        #endregion

        #region Projections

        /// <summary>
        /// One output row per transaction, no grouping. A null Ref_Id on the CIF register comes
        /// back as 0, so callers cannot tell a missing reference from id 0.
        /// </summary>
        private static List<MyOfficeTransStock> ToTransStock(IQueryable<Account_Transaction> query)
        {
            return query.Select(b => new MyOfficeTransStock
            {
                Id = b.Id,
                RefTrans_Code = b.RefTrans_Code,
                AccTrans_No = b.AccTrans_No,
                Mutation_Account = b.Mutation_Account,
                MS_Account_Id = b.MS_Account_Id,
                Status = b.Status,
                Currency_Code = b.MS_Account.Currency_Code,
                CP_Code = b.MS_Account.Cif_Reg.CounterPart.CP_Code,
                Ref_Id = b.MS_Account.Cif_Reg.Ref_Id ?? 0,
                SubAccId = b.SubAccType_Id,
                TransType_Code = b.Trans_TypeCode,
                CIFNumberFrom = b.CIFNumberFrom,
                CIFNumberTo = b.CIFNumberTo,
                Acc_TypeCode = b.MS_Account.Acc_Type.AccType_Code
            }).ToList();
        }

        /// <summary>
        /// One row per counterpart code, currency and status.
        /// </summary>
        private static List<MyOfficeTransStock> ToStockByOffice(IQueryable<Account_Transaction> query)
        {
            // Only the grouped rows travel from the database; Id, RefTrans_Code and the other
            // per-row fields stay at their defaults. Status in the key keeps, for example, Will_In
            // amounts apart unless NoWillIn ran before.
            return query
                .GroupBy(b => new { b.MS_Account.Cif_Reg.CounterPart.CP_Code, b.MS_Account.Currency_Code, b.Status })
                .Select(g => new MyOfficeTransStock
                {
                    CP_Code = g.Key.CP_Code,
                    Currency_Code = g.Key.Currency_Code,
                    Status = g.Key.Status,
                    Mutation_Account = g.Sum(i => i.Mutation_Account)
                }).ToList();
        }

        /// <summary>
        /// One row per sending CIF, receiving CIF, currency, status and transaction type.
        /// </summary>
        private static List<MyOfficeTransStock> ToStockByCIFPair(IQueryable<Account_Transaction> query)
        {
            // Example: two rows from CIF A to CIF B in the same currency, status and type with
            // mutations 100 and -40 come back as one row of 60. Per-row fields such as Id stay
            // unset.
            return query
                .GroupBy(b => new { b.CIFNumberFrom, b.CIFNumberTo, b.MS_Account.Currency_Code, b.Status, b.Trans_TypeCode })
                .Select(g => new MyOfficeTransStock
                {
                    CIFNumberFrom = g.Key.CIFNumberFrom,
                    CIFNumberTo = g.Key.CIFNumberTo,
                    Currency_Code = g.Key.Currency_Code,
                    Status = g.Key.Status,
                    TransType_Code = g.Key.Trans_TypeCode,
                    Mutation_Account = g.Sum(i => i.Mutation_Account)
                }).ToList();
        }

        /// <summary>
        /// One row per CIF register, account, currency, transaction type and status.
        /// </summary>
        private static List<MyOfficeTransStockRekap> ToRekap(IQueryable<Account_Transaction> query)
        {
            // Currency_Code and Cif_Reg_Id are single values of the account, so adding them to the
            // key next to MS_Account_Id creates no extra rows; the real split is account,
            // transaction type and status.
            return query
                .GroupBy(b => new { b.MS_Account.Cif_Reg_Id, b.MS_Account_Id, b.MS_Account.Currency_Code, b.Trans_TypeCode, b.Status })
                .Select(g => new MyOfficeTransStockRekap
                {
                    CifRegId = g.Key.Cif_Reg_Id,
                    MS_Account_Id = g.Key.MS_Account_Id,
                    Currency_Code = g.Key.Currency_Code,
                    TransType_Code = g.Key.Trans_TypeCode,
                    Status = g.Key.Status,
                    Mutation_Account = g.Sum(i => i.Mutation_Account)
                }).ToList();
        }

        /// <summary>
        /// One row per currency and transaction type.
        /// </summary>
        private static List<MyOfficeTransStockAll> ToAllByTransType(IQueryable<Account_Transaction> query)
        {
            // CP_Code, CP_Type_Code and AccType_Code are left unset on these rows.
            return query
                .GroupBy(b => new { b.MS_Account.Currency_Code, b.Trans_TypeCode })
                .Select(g => new MyOfficeTransStockAll
                {
                    Currency_Code = g.Key.Currency_Code,
                    TransType_Code = g.Key.Trans_TypeCode,
                    Mutation_Account = g.Sum(i => i.Mutation_Account)
                }).ToList();
        }

        /// <summary>
        /// One row per currency, counterpart type and account type. Callers pick a row by matching
        /// CP_Code against a counterpart type code, so CP_Code carries the type code too.
        /// </summary>
        private static List<MyOfficeTransStockAll> ToAllByCPType(IQueryable<Account_Transaction> query)
        {
            // Because the account type is in the key, passing several account types gives several
            // rows per currency and counterpart type, so a caller matching only CP_Code and
            // currency may meet more than one.
            return query
                .GroupBy(b => new { b.MS_Account.Currency_Code, b.MS_Account.Cif_Reg.CounterPart.CounterPart_Type.CounterPartType_Code, b.MS_Account.Acc_Type.AccType_Code })
                .Select(g => new MyOfficeTransStockAll
                {
                    Currency_Code = g.Key.Currency_Code,
                    CP_Code = g.Key.CounterPartType_Code,
                    CP_Type_Code = g.Key.CounterPartType_Code,
                    AccType_Code = g.Key.AccType_Code,
                    Mutation_Account = g.Sum(i => i.Mutation_Account)
                }).ToList();
        }

        /// <summary>
        /// A currency with no matching rows is absent from the result, not present with zero.
        /// </summary>
        private static List<MyOfficeTransStockAll> ToAllByCurr(IQueryable<Account_Transaction> query)
        {
            return query
                .GroupBy(b => b.MS_Account.Currency_Code)
                .Select(g => new MyOfficeTransStockAll
                {
                    Currency_Code = g.Key,
                    Mutation_Account = g.Sum(i => i.Mutation_Account)
                }).ToList();
        }

        /// <summary>
        /// Same grouping as ToAllByCurr, shaped as StockDealing_ByCurrCode with the sum in Balance.
        /// </summary>
        private static List<StockDealing_ByCurrCode> ToDealingByCurr(IQueryable<Account_Transaction> query)
        {
            return query
                .GroupBy(b => b.MS_Account.Currency_Code)
                .Select(g => new StockDealing_ByCurrCode
                {
                    Curr_Code = g.Key,
                    Balance = g.Sum(i => i.Mutation_Account)
                }).ToList();
        }

        /// <summary>
        /// Statement rows in posting order. The *View texts are left for the caller to format.
        /// </summary>
        private static List<AccStatements> ToStatements(IQueryable<Account_Transaction> query)
        {
            // Id breaks ties between rows with the same DtmCrt, so the order is stable across
            // calls.
            return query
                .OrderBy(b => b.DtmCrt).ThenBy(b => b.Id)
                .Select(b => new AccStatements
                {
                    Id = b.Id,
                    RefTrans_Code = b.RefTrans_Code,
                    AccTrans_No = b.AccTrans_No,
                    Account_Code_Preview = b.MS_Account.Account_Code_Preview,
                    CifNumber = b.MS_Account.CIFNumber,
                    CifReqName = b.MS_Account.Cif_Reg.Name,
                    Currency_Code = b.MS_Account.Currency_Code,
                    Mutation_Account = b.Mutation_Account,
                    Status = b.Status,
                    Description = b.Description,
                    SubAccTypeId = b.SubAccType_Id,
                    TglStatement = b.DtmCrt,
                    UserCRT = b.UsrCrt,
                    TransTypeCode = b.Trans_TypeCode,
                    OfficeCode = b.OfficeCode,
                    MsAccount = b.MS_Account_Id,
                    MsAccountTo = b.MS_AccountTo_Id,
                    AccType = b.MS_Account.Acc_Type.AccType_Code,
                    RefOffice = b.RefOfficeCode
                }).ToList();
        }

        #endregion

        #region Transaction rows

        /// <summary>
        /// Include loads only MS_Account; the CIF register, counterpart and type used in the
        /// filters stay unloaded on the returned entities.
        /// </summary>
        public List<Account_Transaction> GetAccTransByAccTypeCodeWithCurr(string _AccTypeCode, string CP_Type, string currcode)
        {
            return ByAccTypeCPType(_AccTypeCode, CP_Type).Where(b => b.MS_Account.Currency_Code == currcode).Include(b => b.MS_Account).ToList();
        }

        /// <summary>
        /// Agents' overseas balances are kept on the H/P TT account type.
        /// </summary>
        public List<Account_Transaction> GetAccTransByAccTypeCodeWithCurr_AgentOverseas(string CP_Type, string currcode)
        {
            // Only the account type is fixed; CP_Type and currcode still come from the caller.
            return GetAccTransByAccTypeCodeWithCurr(Code_ACC_Type.HutangPiutangTT_AccType_Code, CP_Type, currcode);
        }

        /// <summary>
        /// An empty CP_Types list matches nothing and returns an empty list.
        /// </summary>
        public List<Account_Transaction> GetAccTransByAccTypeCodeNListCPTypeWtihCurr(string _AccTypeCode, List<string> CP_Types, string currcode)
        {
            return ByAccType(_AccTypeCode).Where(b => CP_Types.Contains(b.MS_Account.Cif_Reg.CounterPart.CounterPart_Type.CounterPartType_Code) && b.MS_Account.Currency_Code == currcode).Include(b => b.MS_Account).ToList();
        }

        /// <summary>
        /// Takes the CIF register by numeric id, unlike GetTransByCIFNAccType, which matches the
        /// CIF number string.
        /// </summary>
        public IList<Account_Transaction> GetAccTransactionsByCIFNAccType(long CifRegId, string AccTypeCode)
        {
            return ByAccType(AccTypeCode).Where(b => b.MS_Account.Cif_Reg_Id == CifRegId).Include(b => b.MS_Account).ToList();
        }

        public List<Account_Transaction> GetTransBy_CIF_AccType_TransType2(List<long> _CifRegId, string _AccTypeCode, List<string> _TransTypes)
        {
            return ByCIFAccTypeTransType(_CifRegId, _AccTypeCode, _TransTypes).Include(b => b.MS_Account).ToList();
        }

        /// <summary>
        /// The currency filter is added on top of the shared CIF, account type and transaction type
        /// filter before the query runs.
        /// </summary>
        public List<Account_Transaction> GetTransBy_CIF_AccType_TransTypewithCurr(List<long> _CifRegId, string currcode, string _AccTypeCode, List<string> _TransTypes)
        {
            return ByCIFAccTypeTransType(_CifRegId, _AccTypeCode, _TransTypes).Where(b => b.MS_Account.Currency_Code == currcode).Include(b => b.MS_Account).ToList();
        }

        /// <summary>
        /// Keeps only rows whose RefTrans_Code is in the list, so an empty list returns nothing.
        /// </summary>
        public List<Account_Transaction> GetTransBy_CIF_AccType_TransType2_OnlyLocking(List<long> _CifRegId, string _AccTypeCode, List<string> _TransTypes, List<string> RefTransCodeList)
        {
            return ByCIFAccTypeTransType(_CifRegId, _AccTypeCode, _TransTypes).Where(b => RefTransCodeList.Contains(b.RefTrans_Code)).Include(b => b.MS_Account).ToList();
        }

        /// <summary>
        /// The day cut-off and the code filter are both plain Where clauses, so their order does
        /// not change the rows returned.
        /// </summary>
        public List<Account_Transaction> GetTransBy_CIF_AccType_TransType2_OnlyLocking_OneDay(List<long> _CifRegId, string _AccTypeCode, List<string> _TransTypes, List<string> RefTransCodeList, DateTime DataDate)
        {
            return UpToDay(ByCIFAccTypeTransType(_CifRegId, _AccTypeCode, _TransTypes), DataDate).Where(b => RefTransCodeList.Contains(b.RefTrans_Code)).Include(b => b.MS_Account).ToList();
        }

        /// <summary>
        /// The inclusive dt cut-off of UpTo replaces the whole-day cut-off of the _OneDay form.
        /// </summary>
        public List<Account_Transaction> GetTransBy_CIF_AccType_TransType2_OnlyLocking_withDT(List<long> _CifRegId, string _AccTypeCode, List<string> _TransTypes, List<string> RefTransCodeList, DateTime dt)
        {
            return UpTo(ByCIFAccTypeTransType(_CifRegId, _AccTypeCode, _TransTypes), dt).Where(b => RefTransCodeList.Contains(b.RefTrans_Code)).Include(b => b.MS_Account).ToList();
        }

        /// <summary>
        /// Returns exactly the rows of GetTransBy_CIF_AccType_TransType2 for the same arguments.
        /// </summary>
        public IList<Account_Transaction> GetHutangPiutangHOCabang(List<long> _CifRegId, string _AccTypeCode, List<string> _TransTypes)
        {
            return GetTransBy_CIF_AccType_TransType2(_CifRegId, _AccTypeCode, _TransTypes);
        }

        #endregion

        #region Transaction rows as MyOfficeTransStock

        /// <summary>
        /// Every office bank-note row, one per transaction, with no status or date filter.
        /// </summary>
        public List<MyOfficeTransStock> GetOfficeTransStock()
        {
            return ToTransStock(OfficeBankNotes());
        }

        /// <summary>
        /// Bank-note rows of the users' (tellers') accounts posted at the office.
        /// </summary>
        public List<MyOfficeTransStock> GetUserTransStock(string _officecode)
        {
            return ToTransStock(ByAccTypeCPType(Code_ACC_Type.BankNotes_AccType_Code, Status_CP_Type.User).Where(b => b.OfficeCode == _officecode));
        }

        /// <summary>
        /// Same rows as GetOfficeTransStock, narrowed to one currency.
        /// </summary>
        public List<MyOfficeTransStock> GetOfficeTransStockbyKurs(string currencycode)
        {
            return ToTransStock(OfficeBankNotes().Where(b => b.MS_Account.Currency_Code == currencycode));
        }

        public List<MyOfficeTransStock> GetTransByAccTypeCode(string _AccTypeCode, string CP_Type)
        {
            return ToTransStock(ByAccTypeCPType(_AccTypeCode, CP_Type));
        }

        /// <summary>
        /// An empty CP_Types list gives an empty result.
        /// </summary>
        public List<MyOfficeTransStock> GetTransByAccTypeCodeNListCPType(string _AccTypeCode, List<string> CP_Types)
        {
            return ToTransStock(ByAccType(_AccTypeCode).Where(b => CP_Types.Contains(b.MS_Account.Cif_Reg.CounterPart.CounterPart_Type.CounterPartType_Code)));
        }

        /// <summary>
        /// Rows in basecurr created since midnight today (local clock), on accounts of the
        /// counterpart CP_Code whose type is one of CP_Types.
        /// </summary>
        public List<MyOfficeTransStock> GetTodayIDRPosition(string _AccTypeCode, List<string> CP_Types, string CP_Code, string basecurr)
        {
            var today = DateTime.Now.Date;
            return ToTransStock(ByAccType(_AccTypeCode).Where(b => CP_Types.Contains(b.MS_Account.Cif_Reg.CounterPart.CounterPart_Type.CounterPartType_Code)
                && b.MS_Account.Cif_Reg.CounterPart.CP_Code == CP_Code
                && b.MS_Account.Currency_Code == basecurr
                && b.DtmCrt >= today));
        }

        /// <summary>
        /// Same office counterpart types as OfficeBankNotes, but for whichever account type is
        /// passed.
        /// </summary>
        public List<MyOfficeTransStock> GetOfficeTransByAccTypeCode(string _AccTypeCode)
        {
            return ToTransStock(ByAccType(_AccTypeCode).Where(b => OfficeCPTypes.Contains(b.MS_Account.Cif_Reg.CounterPart.CounterPart_Type.CounterPartType_Code)));
        }

        /// <summary>
        /// Matches the CIF number stored on the master account as a string, not the register id.
        /// </summary>
        public List<MyOfficeTransStock> GetTransByCIFNAccType(string _CifNumber, string _AccTypeCode)
        {
            return ToTransStock(ByAccType(_AccTypeCode).Where(b => b.MS_Account.CIFNumber == _CifNumber));
        }

        public List<MyOfficeTransStock> GetTransBy_CIF_AccType_TransType(string _CifNumber, string _AccTypeCode, List<string> _TransTypes)
        {
            return ToTransStock(ByAccType(_AccTypeCode).Where(b => b.MS_Account.CIFNumber == _CifNumber && _TransTypes.Contains(b.Trans_TypeCode)));
        }

        #endregion

        #region Office bank-note stock per counterpart, currency and status

        /// <summary>
        /// Office bank-note stock summed over all time and all statuses.
        /// </summary>
        public List<MyOfficeTransStock> GetOfficeTransStock_QP()
        {
            return ToStockByOffice(OfficeBankNotes());
        }

        public List<MyOfficeTransStock> GetOfficeTransStock_QP_withDT(DateTime dt)
        {
            return ToStockByOffice(UpTo(OfficeBankNotes(), dt));
        }

        /// <summary>
        /// Will_In rows are removed before grouping, so no Will_In row appears in the result.
        /// </summary>
        public List<MyOfficeTransStock> GetOfficeTransStock_NoWillIn_QP()
        {
            return ToStockByOffice(NoWillIn(OfficeBankNotes()));
        }

        /// <summary>
        /// Example: DataDate 5 March keeps non-Will_In rows created through the end of 5 March.
        /// </summary>
        public List<MyOfficeTransStock> GetOfficeTransStock_NoWillIn_QP_OneDay(DateTime DataDate)
        {
            return ToStockByOffice(UpToDay(NoWillIn(OfficeBankNotes()), DataDate));
        }

        public List<MyOfficeTransStock> GetOfficeTransStock_NoWillIn_QP_withDT(DateTime dt)
        {
            return ToStockByOffice(UpTo(NoWillIn(OfficeBankNotes()), dt));
        }

        /// <summary>
        /// OfficeCode is matched against the counterpart code of the account's owner, unlike
        /// GetUserTransStock, which matches the transaction's own OfficeCode.
        /// </summary>
        public List<MyOfficeTransStock> GetOfficeTransStock_SingleOffice_QP(string OfficeCode)
        {
            return ToStockByOffice(OfficeBankNotes().Where(b => b.MS_Account.Cif_Reg.CounterPart.CP_Code == OfficeCode));
        }

        public List<MyOfficeTransStock> GetOfficeTransStockByOfficeDT_QP(string OfficeCode, DateTime dt)
        {
            return ToStockByOffice(UpTo(OfficeBankNotes().Where(b => b.MS_Account.Cif_Reg.CounterPart.CP_Code == OfficeCode), dt));
        }

        /// <summary>
        /// With one currency and one counterpart, the rows differ only by status.
        /// </summary>
        public List<MyOfficeTransStock> GetOfficeTransStockbyKurs_QP(string currencycode, string cp_code)
        {
            return ToStockByOffice(OfficeBankNotes().Where(b => b.MS_Account.Currency_Code == currencycode && b.MS_Account.Cif_Reg.CounterPart.CP_Code == cp_code));
        }

        /// <summary>
        /// Keeps only the listed reference codes; an empty list returns nothing.
        /// </summary>
        public List<MyOfficeTransStock> GetOfficeTransStock_Locking_QP(List<string> RefTransCode)
        {
            return ToStockByOffice(OfficeBankNotes().Where(b => RefTransCode.Contains(b.RefTrans_Code)));
        }

        public List<MyOfficeTransStock> GetOfficeTransStock_Locking_QP_OneDay(List<string> RefTransCode, DateTime DataDate)
        {
            return ToStockByOffice(UpToDay(OfficeBankNotes().Where(b => RefTransCode.Contains(b.RefTrans_Code)), DataDate));
        }

        public List<MyOfficeTransStock> GetOfficeTransStock_Locking_QP_withDT(List<string> RefTransCode, DateTime dt)
        {
            return ToStockByOffice(UpTo(OfficeBankNotes().Where(b => RefTransCode.Contains(b.RefTrans_Code)), dt));
        }

        #endregion

        #region Head office / branch payables

        /// <summary>
        /// Rows are split by sending and receiving CIF, so the same pair in opposite directions
        /// gives two rows.
        /// </summary>
        public IList<MyOfficeTransStock> GetHutangPiutangHOCabang_HP_QP(List<long> _CifRegId, string _AccTypeCode, List<string> _TransTypes)
        {
            return ToStockByCIFPair(ByCIFAccTypeTransType(_CifRegId, _AccTypeCode, _TransTypes));
        }

        /// <summary>
        /// Same query as GetHutangPiutangHOCabang_HP_QP; the account type passed decides whether
        /// bank-note or H/P rows are summed.
        /// </summary>
        public IList<MyOfficeTransStock> GetHutangPiutangHOCabang_BN_QP(List<long> _CifRegId, string _AccTypeCode, List<string> _TransTypes)
        {
            return ToStockByCIFPair(ByCIFAccTypeTransType(_CifRegId, _AccTypeCode, _TransTypes));
        }

        /// <summary>
        /// Bank-note and H/P accounts together.
        /// </summary>
        public IList<MyOfficeTransStock> GetHutangPiutangHOCabang_BNHP_QP(List<long> _CifRegId, List<string> _TransTypes)
        {
            // ByAccType takes one code, so the two account types are matched here with their own
            // IN list.
            var accTypes = new List<string> { Code_ACC_Type.BankNotes_AccType_Code, Code_ACC_Type.HutangPiutang_AccType_Code };
            return ToStockByCIFPair(context.Account_Transactions.Where(b => accTypes.Contains(b.MS_Account.Acc_Type.AccType_Code)
                && _CifRegId.Contains(b.MS_Account.Cif_Reg_Id) && _TransTypes.Contains(b.Trans_TypeCode)));
        }

        #endregion

        #region Per CIF register, currency, transaction type and status, without the locked codes

        /// <summary>
        /// Drops rows whose RefTrans_Code is listed; an empty list keeps every row.
        /// </summary>
        public List<MyOfficeTransStockRekap> GetTransBy_CIF_AccType_TransType2_NoLocking_QP(List<long> _CifRegId, string _AccTypeCode, List<string> _TransTypes, List<string> RefTransCodeList)
        {
            return ToRekap(ByCIFAccTypeTransType(_CifRegId, _AccTypeCode, _TransTypes).Where(b => !RefTransCodeList.Contains(b.RefTrans_Code)));
        }

        /// <summary>
        /// The excluded codes are filtered first and the whole-day cut-off after; both only narrow,
        /// so the result is the same either way round.
        /// </summary>
        public List<MyOfficeTransStockRekap> GetTransBy_CIF_AccType_TransType2_NoLocking_QP_OneDay(List<long> _CifRegId, string _AccTypeCode, List<string> _TransTypes, List<string> RefTransCodeList, DateTime DataDate)
        {
            return ToRekap(UpToDay(ByCIFAccTypeTransType(_CifRegId, _AccTypeCode, _TransTypes).Where(b => !RefTransCodeList.Contains(b.RefTrans_Code)), DataDate));
        }

        public List<MyOfficeTransStockRekap> GetTransBy_CIF_AccType_TransType2_NoLocking_QP_withDT(List<long> _CifRegId, string _AccTypeCode, List<string> _TransTypes, List<string> RefTransCodeList, DateTime dt)
        {
            return ToRekap(UpTo(ByCIFAccTypeTransType(_CifRegId, _AccTypeCode, _TransTypes).Where(b => !RefTransCodeList.Contains(b.RefTrans_Code)), dt));
        }

        /// <summary>
        /// The head office's form of the query: its caller passes the transaction types without
        /// the HO dropping ("016"), which it reads through the _Only_Dropping form.
        /// </summary>
        public List<MyOfficeTransStockRekap> GetTransBy_CIF_AccType_TransType2_NoLocking_QP_New(List<long> _CifRegId, string _AccTypeCode, List<string> _TransTypes, List<string> RefTransCodeList)
        {
            return GetTransBy_CIF_AccType_TransType2_NoLocking_QP(_CifRegId, _AccTypeCode, _TransTypes, RefTransCodeList);
        }

        /// <summary>
        /// Forwards unchanged, as the _New form does; what makes it dropping-only is the
        /// transaction types its caller passes.
        /// </summary>
        public List<MyOfficeTransStockRekap> GetTransBy_CIF_AccType_TransType2_NoLocking_QP_Only_Dropping(List<long> _CifRegId, string _AccTypeCode, List<string> _TransTypes, List<string> RefTransCodeList)
        {
            return GetTransBy_CIF_AccType_TransType2_NoLocking_QP(_CifRegId, _AccTypeCode, _TransTypes, RefTransCodeList);
        }

        #endregion

        #region Balances per currency

        /// <summary>
        /// One balance per currency for one CIF register over every transaction type and status of
        /// the account type.
        /// </summary>
        public List<StockDealing_ByCurrCode> GetTransBy_CIF_AccType_TransType2_QP(string _AccTypeCode, long Cifregid)
        {
            return ToDealingByCurr(ByAccType(_AccTypeCode).Where(b => b.MS_Account.Cif_Reg_Id == Cifregid));
        }

        /// <summary>
        /// As GetTransBy_CIF_AccType_TransType2_QP, but without the notes still coming in
        /// (Will_In).
        /// </summary>
        public List<StockDealing_ByCurrCode> GetTransBy_CIF_AccType_TransType3_Status_QP(string _AccTypeCode, long Cifregid)
        {
            return ToDealingByCurr(NoWillIn(ByAccType(_AccTypeCode).Where(b => b.MS_Account.Cif_Reg_Id == Cifregid)));
        }

        /// <summary>
        /// Sums per currency and transaction type across every account type in the list for one CIF
        /// register.
        /// </summary>
        public List<MyOfficeTransStockAll> GetTransAllAccTypeCode_ByCifRegId_QP(List<string> _AccTypeCode, long Cifregid, List<string> _TransTypes)
        {
            return ToAllByTransType(AllByCifRegId(_AccTypeCode, Cifregid, _TransTypes));
        }

        public List<MyOfficeTransStockAll> GetTransAllAccTypeCode_ByCifRegId_QP_OneDay(List<string> _AccTypeCode, long Cifregid, List<string> _TransTypes, DateTime DataDate)
        {
            return ToAllByTransType(UpToDay(AllByCifRegId(_AccTypeCode, Cifregid, _TransTypes), DataDate));
        }

        public List<MyOfficeTransStockAll> GetTransAllAccTypeCode_ByCifRegId_QP_withDT(List<string> _AccTypeCode, long Cifregid, List<string> _TransTypes, DateTime dt)
        {
            return ToAllByTransType(UpTo(AllByCifRegId(_AccTypeCode, Cifregid, _TransTypes), dt));
        }

        /// <summary>
        /// All three filters must hold; an empty account type or transaction type list yields no
        /// rows.
        /// </summary>
        private IQueryable<Account_Transaction> AllByCifRegId(List<string> _AccTypeCode, long Cifregid, List<string> _TransTypes)
        {
            return context.Account_Transactions.Where(b => _AccTypeCode.Contains(b.MS_Account.Acc_Type.AccType_Code)
                && b.MS_Account.Cif_Reg_Id == Cifregid && _TransTypes.Contains(b.Trans_TypeCode));
        }

        /// <summary>
        /// Both lists become IN clauses; no CIF, transaction type or date filter applies.
        /// </summary>
        private IQueryable<Account_Transaction> AllByCPType(List<string> AccType_Code, List<string> CP_Type_Code)
        {
            return context.Account_Transactions.Where(b => AccType_Code.Contains(b.MS_Account.Acc_Type.AccType_Code)
                && CP_Type_Code.Contains(b.MS_Account.Cif_Reg.CounterPart.CounterPart_Type.CounterPartType_Code));
        }

        public List<MyOfficeTransStockAll> GetTransAllAccTypeCode_QP(List<string> AccType_Code, List<string> CP_Type_Code)
        {
            return ToAllByCPType(AllByCPType(AccType_Code, CP_Type_Code));
        }

        public List<MyOfficeTransStockAll> GetTransAllAccTypeCode_QP_withDT(List<string> AccType_Code, List<string> CP_Type_Code, DateTime dt)
        {
            return ToAllByCPType(UpTo(AllByCPType(AccType_Code, CP_Type_Code), dt));
        }

        /// <summary>
        /// Same arguments, same query: results match GetTransAllAccTypeCode_QP exactly.
        /// </summary>
        public List<MyOfficeTransStockAll> GetTransAllAccTypeCode_NewCore_QP(List<string> AccType_Code, List<string> CP_Type_Code)
        {
            return GetTransAllAccTypeCode_QP(AccType_Code, CP_Type_Code);
        }

        /// <summary>
        /// External payables of the office: the customers' H/P accounts for the customer loans
        /// posted at the office, summed per currency from the customers' side.
        /// </summary>
        private IQueryable<Account_Transaction> NewCoreStockTrans(string trxOfficeCode)
        {
            // Four conditions together: H/P account type, Customer counterpart, the transaction's
            // OfficeCode, and one of the two HPEksTransTypes codes.
            return ByAccTypeCPType(Code_ACC_Type.HutangPiutang_AccType_Code, Status_CP_Type.Customer)
                .Where(b => b.OfficeCode == trxOfficeCode && HPEksTransTypes.Contains(b.Trans_TypeCode));
        }

        public List<MyOfficeTransStockAll> GetTransAllAccTypeCode_NewCore_StockTrans_QP(string trxOfficeCode)
        {
            return ToAllByCurr(NewCoreStockTrans(trxOfficeCode));
        }

        public List<MyOfficeTransStockAll> GetTransAllAccTypeCode_NewCore_StockTrans_QP_OneDay(string trxOfficeCode, DateTime DataDate)
        {
            return ToAllByCurr(UpToDay(NewCoreStockTrans(trxOfficeCode), DataDate));
        }

        /// <summary>
        /// Note the parameter order: dt comes before the office code here, unlike the _OneDay form.
        /// </summary>
        public List<MyOfficeTransStockAll> GetTransAllAccTypeCode_NewCore_StockTrans_QP_withDT(DateTime dt, string trxOfficeCode)
        {
            return ToAllByCurr(UpTo(NewCoreStockTrans(trxOfficeCode), dt));
        }

        /// <summary>
        /// Rangers (user carriers) hold bank notes.
        /// </summary>
        private IQueryable<Account_Transaction> NewCoreRanger()
        {
            // No office or currency filter; every user-carrier bank-note row counts.
            return ByAccTypeCPType(Code_ACC_Type.BankNotes_AccType_Code, Status_CP_Type.UserCarrier);
        }

        public List<MyOfficeTransStockAll> GetTransAllAccTypeCode_NewCore_Ranger_QP()
        {
            return ToAllByCurr(NewCoreRanger());
        }

        public List<MyOfficeTransStockAll> GetTransAllAccTypeCode_NewCore_Ranger_QP_OneDay(DateTime DataDate)
        {
            return ToAllByCurr(UpToDay(NewCoreRanger(), DataDate));
        }

        public List<MyOfficeTransStockAll> GetTransAllAccTypeCode_NewCore_Ranger_QP_withDT(DateTime dt)
        {
            return ToAllByCurr(UpTo(NewCoreRanger(), dt));
        }

        /// <summary>
        /// Agents' H/P accounts.
        /// </summary>
        private IQueryable<Account_Transaction> NewCoreAgent()
        {
            // Every agent H/P row, with no office or transaction type filter.
            return ByAccTypeCPType(Code_ACC_Type.HutangPiutang_AccType_Code, Status_CP_Type.Agent);
        }

        public List<MyOfficeTransStockAll> GetTransAllAccTypeCode_NewCore_Agent_QP()
        {
            return ToAllByCurr(NewCoreAgent());
        }

        public List<MyOfficeTransStockAll> GetTransAllAccTypeCode_NewCore_Agent_QP_OneDay(DateTime DataDate)
        {
            return ToAllByCurr(UpToDay(NewCoreAgent(), DataDate));
        }

        public List<MyOfficeTransStockAll> GetTransAllAccTypeCode_NewCore_Agent_QP_withDT(DateTime dt)
        {
            return ToAllByCurr(UpTo(NewCoreAgent(), dt));
        }

        /// <summary>
        /// Customers' and agents' H/P accounts.
        /// </summary>
        private IQueryable<Account_Transaction> NewCoreCustomerAgent()
        {
            // The list is built on each call and only feeds the IN clause.
            var cpTypes = new List<string> { Status_CP_Type.Customer, Status_CP_Type.Agent };
            return ByAccType(Code_ACC_Type.HutangPiutang_AccType_Code).Where(b => cpTypes.Contains(b.MS_Account.Cif_Reg.CounterPart.CounterPart_Type.CounterPartType_Code));
        }

        public List<MyOfficeTransStockAll> GetTransAllAccTypeCode_NewCore_Customer_Agent_QP()
        {
            return ToAllByCurr(NewCoreCustomerAgent());
        }

        public List<MyOfficeTransStockAll> GetTransAllAccTypeCode_NewCore_Customer_Agent_QP_withDT(DateTime dt)
        {
            return ToAllByCurr(UpTo(NewCoreCustomerAgent(), dt));
        }

        /// <summary>
        /// One row per account of the counterpart type, with its CIF and the customer or agent id
        /// (the CIF register's Ref_Id), summed up to dt.
        /// </summary>
        public List<CustAgentBalance> GetAllBalanceByMSAccIdWithDate_QP(List<string> AccType_Code, string CP_Type_Code, DateTime dt)
        {
            return context.Account_Transactions
                .Where(b => AccType_Code.Contains(b.MS_Account.Acc_Type.AccType_Code)
                    && b.MS_Account.Cif_Reg.CounterPart.CounterPart_Type.CounterPartType_Code == CP_Type_Code
                    && b.DtmCrt <= dt)
                .GroupBy(b => new { b.MS_Account_Id, b.MS_Account.Cif_Reg.Ref_Id, b.MS_Account.Cif_Reg.CIF_Number, b.MS_Account.Cif_Reg.Name, b.MS_Account.Currency_Code, b.MS_Account.Acc_Type.AccType_Code })
                .Select(g => new CustAgentBalance
                {
                    MS_Account_Id = g.Key.MS_Account_Id,
                    CustAgentId = g.Key.Ref_Id,
                    CIF_Number = g.Key.CIF_Number,
                    CustOrAgent_Name = g.Key.Name,
                    Currency_Code = g.Key.Currency_Code,
                    AccType_Code = g.Key.AccType_Code,
                    Mutation_Account = g.Sum(i => i.Mutation_Account)
                }).ToList();
        }

        #endregion

        #region Statements

        /// <summary>
        /// Shared filter of the statement methods; the CIF is matched by the number string on the
        /// master account.
        /// </summary>
        private IQueryable<Account_Transaction> ByAccTypeCurrCIF(string AcctypeCode, string CurrencyCode, string CIFNo)
        {
            return ByAccType(AcctypeCode).Where(b => b.MS_Account.Currency_Code == CurrencyCode && b.MS_Account.CIFNumber == CIFNo);
        }

        public IList<AccStatements> GetAccTransactionsListByFilter(string AcctypeCode, string CurrencyCode, string CIFNo)
        {
            return ToStatements(ByAccTypeCurrCIF(AcctypeCode, CurrencyCode, CIFNo));
        }

        /// <summary>
        /// dateTo counts as a whole day.
        /// </summary>
        public IList<AccStatements> GetAccTransactionsListByFilter_withRangeDate(string AcctypeCode, string CurrencyCode, string CIFNo, DateTime dateFrom, DateTime dateTo)
        {
            return ToStatements(UpToDay(ByAccTypeCurrCIF(AcctypeCode, CurrencyCode, CIFNo).Where(b => b.DtmCrt >= dateFrom), dateTo));
        }

        /// <summary>
        /// Same query as GetAccTransactionsListByFilter for the same arguments.
        /// </summary>
        public IList<AccStatements> GetCustomerMutationByFilter(string AcctypeCode, string CurrencyCode, string CIFNo)
        {
            return ToStatements(ByAccTypeCurrCIF(AcctypeCode, CurrencyCode, CIFNo));
        }

        public IList<AccStatements> GetCustomerMutationByRefMasterAccount(List<long?> _MsAccountId, List<string> _RefTransCode)
        {
            // MS_Account_Id is cast to long? so it can be compared with the nullable id list; no
            // account type filter applies, and an empty list on either side returns nothing.
            return ToStatements(context.Account_Transactions.Where(b => _MsAccountId.Contains((long?)b.MS_Account_Id) && _RefTransCode.Contains(b.RefTrans_Code)));
        }

        #endregion
    }
}
