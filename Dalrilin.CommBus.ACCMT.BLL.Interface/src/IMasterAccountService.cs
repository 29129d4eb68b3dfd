/*
 * Declares the master account operations of the business layer: paged and full lists, and lookup
 * by id with or without related entities. It also covers the accounts of a CIF number and a
 * duplicate-code check. Five getters take a CIF register, currency code, sub-account code and an
 * int reference type.
 */
using Dalrilin.BLL;
using Dalrilin.CommBus.ACCMT.DomainModel;
using System.Collections.Generic;

namespace Dalrilin.CommBus.ACCMT.BLL.Interface
{
    /// <summary>
    /// Master accounts per CIF, currency and account type, found or created with their system sub-account.
    /// </summary>
    public interface IMasterAccountService
    {
        PagerModel GetAccList(PagerDataRequest request);
        IList<Master_Account> GetAccAllList();
        Master_Account GetMasterAccountById(long Id);
        Master_Account GetMasterAccountIncludeRelationsById(long Id);
        IList<Master_Account> GetMasterAccountBy_CIF(string CIFNo);
        Master_Account GetMasterAccountForBankNote(CIF_Register CIFReg, string CurrCode, string SubAccCode, int _RefType);
        Master_Account GetMasterAccountForTT(CIF_Register CIFReg, string CurrCode, string SubAccCode, int _RefType);
        Master_Account GetMasterAccountForHutangPiutang(CIF_Register CIFReg, string CurrCode, string SubAccCode, int _RefType);
        /// <summary>
        /// The bank-account form also takes the account number and a nullable reference account id.
        /// </summary>
        Master_Account GetMasterAccountForBankAccounts(CIF_Register CIFReg, string CurrCode, string SubAccCode, int _RefType, string AccNo, long? ref_AccId);
        Master_Account GetMasterAccountForHutangPiutangTT(CIF_Register CIFReg, string CurrCode, string SubAccCode, int _RefType);
        bool IsAccCodeAvailable(Master_Account _Acc);
    }
}
