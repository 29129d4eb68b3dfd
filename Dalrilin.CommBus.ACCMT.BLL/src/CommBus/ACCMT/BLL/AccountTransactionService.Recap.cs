/*
 * Builds per-office, per-currency stock recaps from account transactions, and finds or creates
 * master accounts. Get_RekapValas loads head-office stock rows once. For each office CIF it pulls
 * BN and HP transactions and filters them by the locking map. It then condenses the BN
 * transactions through RekapOfficeBN_Statements into a dictionary keyed by trans type, status,
 * currency and CIF id. GetRekapBN reads that dictionary back and returns zero for absent keys, so
 * both methods must build the key in the same format. GetMasterAccount takes no part in the recap
 * path: it returns an existing account, or creates one with its sub account in a single unit of
 * work.
 */
using Dalrilin.BLL;
using Dalrilin.CommBus.ACCMT.BLL.Interface;
using Dalrilin.CommBus.ACCMT.DAL.Interface;
using Dalrilin.CommBus.ACCMT.DomainModel;
using Dalrilin.DAL.Interface.UnitOfWork;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Dalrilin.CommBus.ACCMT.BLL
{
    public partial class AccountTransactionService : PagingService, IAccountTransService
    {
        /// <summary>
        /// Returns one StockOffice_ByStatement per office CIF and currency, ordered by CIF and then
        /// by the order of Currencies. LockingExtTrans maps a reference transaction code to "SELL"
        /// or "BUY": sell codes mark stock as locked, and buy codes drop their transactions from
        /// the BN figures. hasHO decides whether the head-office ranger, agent and TT balances are
        /// loaded.
        /// </summary>
        private List<StockOffice_ByStatement> Get_RekapValas(List<string> Currencies, string base_currency, List<CIF_Register> DaftarCifOffice, bool hasHO, Dictionary<string, string> LockingExtTrans)
        {
            List<StockOffice_ByStatement> ListRekap = new List<StockOffice_ByStatement>();
            Counter_Part_Type CPBN = m_CounterPartTypeRepository.GetCounterPartTypeByCode("006");
            Counter_Part_Type CPHP = m_CounterPartTypeRepository.GetCounterPartTypeByCode("004");
            Counter_Part_Type CPHPEK = m_CounterPartTypeRepository.GetCounterPartTypeByCode("003");

            // Head-office stock rows are fetched once, before the CIF loop, and filtered per
            // office and currency inside it.
            var trans_ho = m_ACCTransRepository.GetOfficeTransStock();

            // These lists stay empty when LockingExtTrans has no SELL or BUY entries, and an empty
            // sell list switches off the locked-stock sums further down.
            var listlockingsell = new List<string>();
            var listlockingbuy = new List<string>();
            List<long> CifRegIds = new List<long>();
            // A null office list leaves CifRegIds empty, so the loop never runs and the method
            // returns an empty list.
            if (DaftarCifOffice != null)
            {
               CifRegIds = DaftarCifOffice.Select(x => x.Id).ToList();
            }

            foreach (var CifRegId in CifRegIds)
            {
                var currentcif = DaftarCifOffice.Where(x => x.Id == CifRegId).FirstOrDefault();

                // Get All Trans based on Office CIF.                
                var alltranscifbn = m_ACCTransRepository.GetTransBy_CIF_AccType_TransType2(CifRegIds, "001", DaftarKodeBN);
                IList<Account_Transaction> alltranscifbnlocking = null;

                if (LockingExtTrans.Count > 0)
                {
                    // Transactions whose RefTrans_Code is a SELL key form the locking subset.
                    var lockingsellkeys = LockingExtTrans.Where(x => x.Value == "SELL").ToList();
                    if (lockingsellkeys.Count > 0)
                    {
                        listlockingsell = lockingsellkeys.Select(x => x.Key).ToList();
                        alltranscifbnlocking = alltranscifbn != null ?
                            alltranscifbn.Where(x => listlockingsell.Contains(x.RefTrans_Code)).ToList()
                            : null;
                    }

                    var lockingbuykeys = LockingExtTrans.Where(x => x.Value == "BUY").ToList();
                    if (lockingbuykeys.Count > 0)
                    {
                        listlockingbuy = lockingbuykeys.Select(x => x.Key).ToList();
                        // BUY codes are removed from the locking subset if one was built, and
                        // otherwise from the full set; the statement after this one also strips
                        // them from the full BN set. Example: with SELL={A}, BUY={B} and
                        // transactions referencing A, B and C, locking is {A} and full is {A,C};
                        // with no SELL keys, locking becomes {A,C}.
                        alltranscifbnlocking = alltranscifbnlocking != null ?
                            alltranscifbnlocking.Where(x => !listlockingbuy.Contains(x.RefTrans_Code)).ToList() :
                            alltranscifbn != null ?
                            alltranscifbn.Where(x => !listlockingbuy.Contains(x.RefTrans_Code)).ToList() : null;
                        alltranscifbn = alltranscifbn != null ? alltranscifbn.Where(x => !listlockingbuy.Contains(x.RefTrans_Code)).ToList() : null;
                    }
                }

                var RekapBN = RekapOfficeBN_Statements(alltranscifbn, base_currency, Currencies, currentcif.Id);
                // The locking recap stays null when no locking subset exists, and GetRekapBN then
                // yields zero for every locking lookup.
                var RekapLockingBN = alltranscifbnlocking != null ? RekapOfficeBN_Statements(alltranscifbnlocking, base_currency, Currencies, currentcif.Id) : null;

                // Get All Hutang HO
                var alltranscifhp = m_ACCTransRepository.GetTransBy_CIF_AccType_TransType2(CifRegIds, "003", DaftarKodeHP);
                IList<Dalrilin.CommBus.ACCMT.DomainModel.MyOfficeTransStock> trans_rangerho = null;
                IList<Dalrilin.CommBus.ACCMT.DomainModel.MyOfficeTransStock> trans_agentho = null;
                IList<Dalrilin.CommBus.ACCMT.DomainModel.MyOfficeTransStock> trans_tugasbankho = null;

                // Without HO these lists stay null, so the ranger, agent and TT balances below
                // come out as zero.
                if (hasHO)
                {
                    trans_rangerho = m_ACCTransRepository.GetTransByAccTypeCode("001", CPBN.CounterPartType_Code);
                    trans_agentho = m_ACCTransRepository.GetTransByAccTypeCode("003", CPHP.CounterPartType_Code);
                    trans_tugasbankho = m_ACCTransRepository.GetTransByAccTypeCode("005", CPHP.CounterPartType_Code);
                }

                decimal officestock = 0;
                decimal stocklocking = 0;

                StockOffice_ByStatement r = null;
                foreach (string currcode in Currencies)
                {
                    r = new StockOffice_ByStatement();
                    r.Curr_Code = currcode;
                    r.CIFRegId = currentcif.Id;
                    r.CIFNumber = currentcif.CIF_Number;
                    r.Office_Code = currentcif.CounterPart.CP_Code;

                    // Reset for each currency so that one currency's sums do not carry into the
                    // next.
                    officestock = 0;
                    stocklocking = 0;

                    string officecpcode = currentcif.CounterPart.CP_Code;
                    if (trans_ho != null)
                    {
                        // Office stock is the sum of mutations with status 1, 3 or 4 for this
                        // currency and office counterpart code; status 2 rows are left out.
                        // Example: status 1 rows of 100, a status 2 row of 50 and a status 3 row
                        // of -20 give 80.
                        officestock =
                            trans_ho.Where(
                                x => x.Currency_Code == currcode && x.Status == 1 && x.CP_Code == officecpcode)
                                .Sum(n => n.Mutation_Account) +
                            trans_ho.Where(
                                x => x.Currency_Code == currcode && x.Status == 3 && x.CP_Code == officecpcode)
                                .Sum(n => n.Mutation_Account) +
                            trans_ho.Where(
                                x => x.Currency_Code == currcode && x.Status == 4 && x.CP_Code == officecpcode)
                                .Sum(n => n.Mutation_Account);

                        if (listlockingsell.Count > 0)
                        {
                            // Locked stock repeats the same three status sums, restricted to rows
                            // whose RefTrans_Code is a SELL key.
                            stocklocking += trans_ho.Where(
                                x => x.Currency_Code == currcode && x.Status == 1 && x.CP_Code == officecpcode && listlockingsell.Contains(x.RefTrans_Code))
                                .Sum(n => n.Mutation_Account);
                            stocklocking += trans_ho.Where(
                                x => x.Currency_Code == currcode && x.Status == 3 && x.CP_Code == officecpcode && listlockingsell.Contains(x.RefTrans_Code))
                                .Sum(n => n.Mutation_Account);
                            stocklocking += trans_ho.Where(
                                x => x.Currency_Code == currcode && x.Status == 4 && x.CP_Code == officecpcode && listlockingsell.Contains(x.RefTrans_Code))
                                .Sum(n => n.Mutation_Account);
                        }
                    }

                    r.CASH = officestock;
                    r.LOCKING_CASH = stocklocking;

                    // The OTW, HO and external debt figures and REKAP are filled only for
                    // currencies other than the base currency; for the base currency those fields
                    // are not assigned here.
                    if (currcode != base_currency)
                    {
                        decimal rekap_otw = 0;
                        decimal rekap_locking_otw = 0;
                        // On-the-way stock adds the status 2 sums of every code in
                        // DaftarKodeBNOTW.
                        foreach (string icode in DaftarKodeBNOTW)
                        {
                            rekap_otw += GetRekapBN(RekapBN, icode, currentcif.Id, currcode, 2);
                        }
                        r.OTW_STOCK = rekap_otw;

                        // The locking OTW total stays 0 when no locking recap was built.
                        if (RekapLockingBN != null)
                        {
                            foreach (string icode in DaftarKodeBNOTW)
                            {
                                rekap_locking_otw += GetRekapBN(RekapLockingBN, icode, currentcif.Id, currcode, 2);
                            }
                        }
                        r.LOCKING_OTW = rekap_locking_otw;

                        r.OTW_STOCKHO =
                               GetRekapBN(RekapBN, "018", currentcif.Id, currcode, 2)
                                + GetRekapBN(RekapBN, "005", currentcif.Id, currcode, 2)
                                + GetRekapBN(RekapBN, "006", currentcif.Id, currcode, 2)
                                + GetRekapBN(RekapBN, "005", currentcif.Id, currcode, 3)
                                + GetRekapBN(RekapBN, "006", currentcif.Id, currcode, 3)
                                + GetRekapBN(RekapBN, "018", currentcif.Id, currcode, 3)
                                ;
                        if (!hasHO)
                        {
                            r.OTW_STOCKHO = GetRekapBN(RekapBN, "016", currentcif.Id, currcode, 2)
                                ;
                        }
                        else
                        {
                            r.OTW_STOCKHO = GetRekapBN(RekapBN, "016", currentcif.Id, currcode, 3)
                            ;
                            r.OTW_STOCKHO = GetRekapBN(RekapBN, "016", currentcif.Id, currcode, 2)
                            ;
                        }

                        // tothutang collects BN codes 016, 005 and 006 at statuses 1 and 4, and
                        // the next two lines add code 016 at statuses 2 and 3.
                        decimal tothutang = GetRekapBN(RekapBN, "016", currentcif.Id, currcode, 1) +
                               GetRekapBN(RekapBN, "005", currentcif.Id, currcode, 1) +
                               GetRekapBN(RekapBN, "006", currentcif.Id, currcode, 1) +
                               GetRekapBN(RekapBN, "016", currentcif.Id, currcode, 4) +
                               GetRekapBN(RekapBN, "005", currentcif.Id, currcode, 4) +
                               GetRekapBN(RekapBN, "006", currentcif.Id, currcode, 4);
                        tothutang += GetRekapBN(RekapBN, "016", currentcif.Id, currcode, 2);
                        tothutang += GetRekapBN(RekapBN, "016", currentcif.Id, currcode, 3);

                        // tothutangho sums HP transactions of types 005 and 006, matching on the
                        // account's own CIF id and currency.
                        decimal tothutangho = alltranscifhp.Where(x => x.MS_Account.Cif_Reg_Id == currentcif.Id && x.MS_Account.Currency_Code == currcode && x.Trans_TypeCode == "005")
                            .Sum(x => x.Mutation_Account) +
                            alltranscifhp.Where(x => x.MS_Account.Cif_Reg_Id == currentcif.Id && x.MS_Account.Currency_Code == currcode && x.Trans_TypeCode == "006")
                            .Sum(x => x.Mutation_Account);
                        // This equals tothutangho minus tothutang; for example, tothutang 100 and
                        // tothutangho 30 give (100 + 30 * -1) * -1 = -70.
                        r.HUTANG_HO = (tothutang + tothutangho * -1) * -1;

                        // Untuk Rekap Hutang Eksternal
                        decimal print = 0;
                        // The external debt/receivable total sums HP transactions for each type
                        // code in DaftarKodeHPEKS, so a code that appears twice in that list is
                        // counted twice.
                        foreach (string tipekode in DaftarKodeHPEKS)
                        {
                            print += alltranscifhp.Where(x => x.MS_Account.Cif_Reg_Id == currentcif.Id && x.MS_Account.Currency_Code == currcode && x.Trans_TypeCode == tipekode)
                            .Sum(x => x.Mutation_Account);
                        }
                        r.HUTANG_PIUTANG_EKS = print;

                        // REKAP adds cash and the four derived figures; LOCKING_CASH and
                        // LOCKING_OTW are not part of it.
                        r.REKAP =
                               r.CASH
                               + r.HUTANG_HO
                               + r.HUTANG_PIUTANG_EKS
                               + r.OTW_STOCKHO
                               + r.OTW_STOCK
                               ;
                    }

                    // The HO balances are summed per currency over all fetched rows, with no
                    // office filter; the agent and TT sums have their sign flipped, and the ranger
                    // sum does not.
                    decimal rangerho = 0;
                    if (trans_rangerho != null)
                        rangerho = trans_rangerho.Where(x => x.Currency_Code == currcode)
                        .Sum(x => x.Mutation_Account);
                    r.RANGER_BALANCE = rangerho;

                    decimal agentho = 0;
                    if (trans_agentho != null)
                        agentho = trans_agentho.Where(x => x.Currency_Code == currcode).Sum(x => x.Mutation_Account);
                    r.AGENT_BALANCE = agentho * -1;

                    decimal tugasbentho = 0;
                    if (trans_tugasbankho != null)
                        tugasbentho = trans_tugasbankho.Where(x => x.Currency_Code == currcode).Sum(x => x.Mutation_Account);
                    r.TT_BALANCE = tugasbentho * -1;


                    ListRekap.Add(r);
                }
            }

            return ListRekap;

        }
        /// <summary>
        /// Finds the master account for a CIF number, currency and account type, and creates one
        /// when none exists. A new account gets a zero balance, the given RefType, accname or else
        /// the account type's name, and a preview code in the form CIF-AccType-Currency-SubAcc; for
        /// example, CIF 1001, type 003, currency USD and sub 01 give 1001-003-USD-01.
        /// </summary>
        private Master_Account GetMasterAccount(CIF_Register CIFReg, string CurrCode, string AccTypeCode, string SubAccCode, int _RefType, string accname = "")
        {
            Master_Account rMasterAcc = m_MasterAccRepository.GetAccForAccountType(CIFReg.CIF_Number, CurrCode, AccTypeCode);
            if (rMasterAcc == null)
            {
                Account_Type rAccType = m_AccountTypeTypeRepository.GetAccTypeByCode(AccTypeCode);
                rMasterAcc = new Master_Account();
                rMasterAcc.CIFNumber = CIFReg.CIF_Number;
                rMasterAcc.Cif_Reg = CIFReg;
                rMasterAcc.System_Balance = 0;
                rMasterAcc.Currency_Code = CurrCode;
                rMasterAcc.RefType = _RefType;
                rMasterAcc.Acc_Type = rAccType;
                rMasterAcc.Name = accname != "" ? accname : rAccType.Name;
                rMasterAcc.Account_Code_Preview = string.Format("{0}-{1}-{2}-{3}", CIFReg.CIF_Number, AccTypeCode, CurrCode, SubAccCode);

                // The new master account and its system sub account, which has a zero balance and
                // a name derived from the account type, are committed together in one unit of
                // work; when an account is found, the method returns it without any write.
                IUnitOfWork unitOfWork = m_unitOfWorkFactory.Create();
                m_MasterAccRepository.Create(rMasterAcc);

                SubAccount_Type rSubAccTye = new SubAccount_Type()
                {
                    SubAccType_Code = SubAccCode,
                    Master_Account = rMasterAcc,
                    Name = "System " + rAccType.Name + " Account",
                    Balance = 0
                };

                m_SubAccTypeRepository.Create(rSubAccTye);
                unitOfWork.Commit();
            }

            return rMasterAcc;
        }
        /// <summary>
        /// Condenses transactions into sums keyed "{trans type}_{status}_{currency}_{CIF id}". It
        /// covers every distinct trans type in data, every listed currency and statuses 1 to 4, so
        /// combinations with no rows still get a 0 entry. The currency list must hold no
        /// duplicates, since Dictionary.Add throws on a repeated key.
        /// </summary>
        private Dictionary<string, decimal> RekapOfficeBN_Statements(IList<Account_Transaction> data, string basecurrency, List<string> currcode, long CIFRegID)
        {
            Dictionary<string, decimal> retVal = new Dictionary<string, decimal>();

            List<string> trancodes = data.GroupBy(x => x.Trans_TypeCode).Select(x => x.Key).ToList();

            string _labelkey = "";
            decimal huh = 0;
            foreach (string icode in trancodes)
            {
                foreach (var icurr in currcode)
                {
                    for (int i = 1; i < 5; i++)
                    {
                        _labelkey = "";
                        huh = 0;

                        _labelkey = string.Format("{0}_{1}_{2}_{3}", icode, i, icurr, CIFRegID);
                        // Example: two status 2 USD rows of type 016 for CIF 42, with mutations 10
                        // and -3, give the entry 016_2_USD_42 = 7.
                        huh = data.Where(x => x.Status == i &&
                            x.Trans_TypeCode == icode &&
                            x.MS_Account.Currency_Code == icurr &&
                            x.MS_Account.Cif_Reg_Id == CIFRegID)
                            .Sum(x => x.Mutation_Account);
                        retVal.Add(_labelkey, huh);
                    }
                }
            }

            return retVal;
        }
        /// <summary>
        /// Looks up the sum for one trans code, status, currency and CIF, using the same key format
        /// as RekapOfficeBN_Statements. A null dictionary or a missing key, such as a trans type
        /// absent from the data, gives 0.
        /// </summary>
        private decimal GetRekapBN(Dictionary<string, decimal> data, string transcode, long CifRegId, string Currcode, int bnstatus)
        {
            decimal val = 0;

            string key = string.Format("{0}_{1}_{2}_{3}", transcode, bnstatus, Currcode, CifRegId);
            if (data != null)
            {
                if (data.ContainsKey(key))
                {
                    var finddata = data[key];
                    val = finddata;
                }
            }

            return val;
        }
    }
}
