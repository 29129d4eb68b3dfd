/*
 * Builds per-counterparty balance rows for one foreign currency at one office, and returns an
 * empty list when the currency is the base currency. The office's own CIF register is resolved
 * first. Its Id drives four transaction fetches, and its CIF_Number filters the senders in the
 * first three sections. Each section groups transactions by receiving CIF and resolves those CIFs
 * through register, counterparty and entity lookups to get a display name. It then sums
 * Mutation_Account, or remittance quantities, into DetailRekap rows labelled from tipegroup. The
 * head office gets two extra sections and the full six-label tipegroup, and rows with a zero
 * balance are dropped at the end.
 */
using Dalrilin.BLL;
using Dalrilin.CommBus.ACCMT.BLL.Interface;
using Dalrilin.CommBus.ACCMT.DAL.Interface;
using Dalrilin.CommBus.ACCMT.DomainModel;
using Dalrilin.CommBus.KYC.DAL.Interface;
using Dalrilin.CommBus.KYC.DomainModel;
using Dalrilin.DAL.Interface;
using Dalrilin.DomainModel.Organization;
using Dalrilin.DomainModel.User_Management;
using System;
using System.Collections.Generic;
using System.Linq;
using Unity;
using Dalrilin.Valas.DAL.Interface;
using Dalrilin.Valas.DomainModel.InternationalTrans;
using System.Data;

namespace Dalrilin.CommBus.ACCMT.BLL
{
    public partial class AccountTransactionService : PagingService, IAccountTransService
    {
        /// <summary>
        /// Rows are appended in section order: the first fetched set, the second set, the
        /// office-balance section, then at the head office the type "006" section and the
        /// remittance section. Each section adds one row per matched register and entity pair, so
        /// one CIF can appear in several sections under different Tipe labels. The head office is
        /// recognised by comparing OfficeCode alone.
        /// </summary>
        public List<DetailRekap> GetDetailOTWStockOfficeBN_v2(string curr_code, string base_currency, RefOffice office, RefOffice HOOffice)
        {
            // Labels are picked by position in the sections below. The head office keeps all six,
            // which keeps indices 3 and 5 in range, since they are read only inside the head
            // office branches.
            string[] tipegroup = { "Pembelian Valas", "Pinjam Meminjam", "Valas di Cabang", "Ranger", "Agent & Overseas", 
                                     "Pengantaran Unexecuted"};
            // Shared accumulator: every section appends to it with AddRange, and it is returned
            // empty when the currency is the base currency.
            List<DetailRekap> drkp = new List<DetailRekap>();
            // Base-currency requests skip every lookup and return zero rows. The comparison is
            // ordinal and case-sensitive, so two codes that differ only in letter case count as
            // different currencies.
            if (curr_code != base_currency)
            {
                // Counterparty types are looked up by code. This one supplies the type for an
                // ordinary office's register, and the next one supplies the type for the head
                // office's register.
                Counter_Part_Type cpType0 = m_CounterPartTypeRepository.GetCounterPartTypeByCode("002");
                Counter_Part_Type cpTypeHO = m_CounterPartTypeRepository.GetCounterPartTypeByCode("001");

                // The office's register is found by its RefOfficeId and the type with code "002".
                // OfficeCIF.Id and CIF_Number are read later without a null check, so the office
                // must have such a register.
                CIF_Register OfficeCIF = m_CIFRegisterRepository.GetCIFRegWithRefNCPType(office.RefOfficeId, cpType0.Id);
                //khusus di head office
                if (office.OfficeCode == HOOffice.OfficeCode)
                {
                    // At the head office the lookup is repeated with the head office's RefOfficeId
                    // and the type with code "001", and that result replaces the one above.
                    OfficeCIF = m_CIFRegisterRepository.GetCIFRegWithRefNCPType(HOOffice.RefOfficeId, cpTypeHO.Id);
                }
                else
                {
                    // Other offices only get the first three labels, so any use of indices 3 to 5
                    // has to stay inside the head office branches below.
                    tipegroup = new string[] { "Pembelian Valas", "Pinjam Meminjam", "Valas di Cabang" };
                }

                IList<Account_Transaction> OTWSTOCK = null;
                IList<Account_Transaction> HPEKS = null;
                IList<Account_Transaction> HPCABBALANCE = null;
                IList<Account_Transaction> HPHOBALANCE = null;

                // Four transaction sets for the office's register in this currency. This one uses
                // account type code "001" and the transaction codes in DaftarKodeBNOTW; the next
                // three use account type "003" or "001" with their own code lists. The first three
                // sets are tested for null before use.
                OTWSTOCK = m_ACCTransRepository.GetTransBy_CIF_AccType_TransTypewithCurr(new List<long> { OfficeCIF.Id }, curr_code, "001", DaftarKodeBNOTW);
                HPEKS = m_ACCTransRepository.GetTransBy_CIF_AccType_TransTypewithCurr(new List<long> { OfficeCIF.Id }, curr_code, "003", DaftarKodeHPEKS);
                HPCABBALANCE = m_ACCTransRepository.GetTransBy_CIF_AccType_TransTypewithCurr(new List<long> { OfficeCIF.Id }, curr_code, "003", DaftarKodeHPCabBalance);
                HPHOBALANCE = m_ACCTransRepository.GetTransBy_CIF_AccType_TransTypewithCurr(new List<long> { OfficeCIF.Id }, curr_code, "001", DaftarKodeBNHOBalance);

                // These start as empty lists, so a section that is skipped leaves them empty
                // instead of null. detailotw, detaileks and detailHO are read later inside the
                // Balance lambdas.
                List<Account_Transaction> detailotw = new List<Account_Transaction>();
                List<Account_Transaction> detaileks = new List<Account_Transaction>();
                List<Account_Transaction> detailHO = new List<Account_Transaction>();
                List<Account_Transaction> detailcab = new List<Account_Transaction>();

                //Transaksi OTW Stok BN
                if (OTWSTOCK != null)
                {
                    if (OTWSTOCK.Count > 0)
                    {
                        // Only rows sent by the office's own CIF with Status 2 are kept. These
                        // rows are both the source of the receiver CIFs and the amounts summed per
                        // receiver.
                        detailotw = OTWSTOCK.Where(x => x.CIFNumberFrom == OfficeCIF.CIF_Number && x.Status == 2).ToList();


                        List<string> cifNo = new List<string>();
                        
                        List<string> tempNulCif = new List<string>();
                        // Distinct receiving CIF numbers, one per group key. For rows sent to A, A
                        // and B this gives A and B; an empty receiver string forms its own key.
                        cifNo = detailotw.GroupBy(x => x.CIFNumberTo).Select(x => x.Key).ToList();

                        // Receivers of rows that have no destination account id or an empty
                        // receiver CIF, deduplicated the same way.
                        tempNulCif = detailotw.Where(x => x.MS_AccountTo_Id == null || x.CIFNumberTo == "").Select(x => x.CIFNumberTo).GroupBy(x => x).Select(x => x.Key).ToList();
                        if (cifNo.Count > 0)
                        {
                            if (tempNulCif != null)
                            {
                                if (tempNulCif.Count > 0)
                                {
                                    foreach (var nullcif in tempNulCif)
                                    {
                                        string temp = cifNo.Single(s => s == nullcif);
                                        if (temp != "")
                                            cifNo.Add(nullcif);
                                    }
                                }
                            }
                        }
                        else
                        {
                            // With no receivers in the first list, the register lookup uses this
                            // list instead.
                            cifNo = tempNulCif;
                        }


                        // The receiver CIF numbers are resolved to register records. Next come the
                        // distinct counterparty ids of those registers, then the counterparty
                        // records, then the distinct type codes they carry. Those type codes
                        // decide which entity repositories are queried below.
                        IList<CIF_Register> cifreg = m_CIFRegisterRepository.GetCIFRegByCIFNumbers(cifNo);
                        List<long> CPID = cifreg.GroupBy(x => x.Counter_Part_Id).Select(g => g.Key).ToList();
                        IList<Counter_Part> counterpart = m_CounterPartRepository.GetCounterPartsByCPID(CPID);
                        List<string> counterpartgroup = counterpart.GroupBy(x => x.CounterPart_Type.CounterPartType_Code).Select(g => g.Key).ToList();
                        IList<RefOffice> reoflist = null;
                        IList<Cust> custlist = null;
                        IList<RefUser> userlist = null;
                        IList<CustAgent> agentlist = null;
                        // Each block below runs only when its type group is present. It selects
                        // the counterparty ids of that group, maps the registers holding them to
                        // their Ref_Id, and loads the referenced offices, users, customers or
                        // agents. Ref_Id.Value throws InvalidOperationException when Ref_Id is
                        // null, so registers of these types must carry a reference.
                        if (counterpartgroup.Contains("001") || counterpartgroup.Contains("002"))
                        {
                            List<long> tempcp = counterpart.Where(x => x.CounterPart_Type.CounterPartType_Code == "001" || x.CounterPart_Type.CounterPartType_Code == "002").Select(x => x.Id).ToList();
                            List<long> RefofList = cifreg.Where(x => tempcp.Contains(x.Counter_Part_Id)).Select(x => x.Ref_Id.Value).ToList();
                            reoflist = m_RefOfficeRepository.GetRefOfficeByListId(RefofList);
                        }
                        // Codes "005" and "006" resolve through the user repository by user id;
                        // the display name is read later from the user's RefEmp.
                        if (counterpartgroup.Contains("005") || counterpartgroup.Contains("006"))
                        {
                            List<long> tempcp = counterpart.Where(x => x.CounterPart_Type.CounterPartType_Code == "005" || x.CounterPart_Type.CounterPartType_Code == "006").Select(x => x.Id).ToList();
                            List<long> RefUserList = cifreg.Where(x => tempcp.Contains(x.Counter_Part_Id)).Select(x => x.Ref_Id.Value).ToList();
                            userlist = m_RefUserRepository.GetRefUserListByUserIdList(RefUserList);
                        }

                        // Code "003" resolves to customer records by customer id.
                        if (counterpartgroup.Contains("003"))
                        {
                            List<long> tempcp = counterpart.Where(x => x.CounterPart_Type.CounterPartType_Code == "003").Select(x => x.Id).ToList();
                            List<long> RefCustList = cifreg.Where(x => tempcp.Contains(x.Counter_Part_Id)).Select(x => x.Ref_Id.Value).ToList();
                            custlist = m_CustRepository.GetCustAllListByListCustId(RefCustList);
                        }

                        // Code "004" resolves to agent records by agent id.
                        if (counterpartgroup.Contains("004"))
                        {
                            List<long> tempcp = counterpart.Where(x => x.CounterPart_Type.CounterPartType_Code == "004").Select(x => x.Id).ToList();
                            List<long> RefAgenList = cifreg.Where(x => tempcp.Contains(x.Counter_Part_Id)).Select(x => x.Ref_Id.Value).ToList();
                            agentlist = m_CustAgentRepository.GetCustAgentAllListByListCustId(RefAgenList);
                        }

                        //Pembelian Valas
                        if (custlist != null)
                        {
                            // Registers are joined to customers where Ref_Id equals CustId, cast
                            // to long? so the key type matches the nullable Ref_Id; a register
                            // with a null Ref_Id matches nothing. The Where re-checks the
                            // register's type because Ref_Id values are ids from different tables,
                            // so a customer id could equal an office or user id held by another
                            // register. Balance sums Mutation_Account over the detailotw rows sent
                            // to that CIF; rows of 150 and -50 give 100.
                            drkp.AddRange(cifreg.Join(custlist, cif => cif.Ref_Id, custs => (long?)custs.CustId, (cif, custs) => new { cif, custs }).Where(g => g.cif.CounterPart.CounterPart_Type.CounterPartType_Code == "003").Select(g => new DetailRekap
                            {
                                CIFNumber = g.cif.CIF_Number,
                                Nama = g.custs.CustName,
                                Office_Code = office.OfficeCode,
                                Tipe = tipegroup[0],
                                Balance = detailotw.Where(x => x.CIFNumberTo == g.cif.CIF_Number).Sum(x => x.Mutation_Account)
                            }).ToList());
                        }
                        //Pinjam Meminjam
                        if (reoflist != null)
                        {
                            // Same join against offices on RefOfficeId, limited to registers of
                            // type "001" or "002"; the name is the office name.
                            drkp.AddRange(cifreg.Join(reoflist, cif => cif.Ref_Id, offices => (long?)offices.RefOfficeId, (cif, offices) => new { cif, offices }).Where(g => g.cif.CounterPart.CounterPart_Type.CounterPartType_Code == "001" || g.cif.CounterPart.CounterPart_Type.CounterPartType_Code == "002").Select(g => new DetailRekap
                            {
                                CIFNumber = g.cif.CIF_Number,
                                Nama = g.offices.OfficeName,
                                Office_Code = office.OfficeCode,
                                Tipe = tipegroup[0],
                                Balance = detailotw.Where(x => x.CIFNumberTo == g.cif.CIF_Number).Sum(x => x.Mutation_Account)
                            }).ToList());
                        }
                        //Valas DiCabang
                        if (userlist != null)
                        {
                            // Same join against users on RefUserId for types "005" and "006". The
                            // name is read through RefEmp, so each matched user needs its employee
                            // record present.
                            drkp.AddRange(cifreg.Join(userlist, cif => cif.Ref_Id, users => (long?)users.RefUserId, (cif, users) => new { cif, users }).Where(g => g.cif.CounterPart.CounterPart_Type.CounterPartType_Code == "005" || g.cif.CounterPart.CounterPart_Type.CounterPartType_Code == "006").Select(g => new DetailRekap
                            {
                                CIFNumber = g.cif.CIF_Number,
                                Nama = g.users.RefEmp.EmpName,
                                Office_Code = office.OfficeCode,
                                Tipe = tipegroup[0],
                                Balance = detailotw.Where(x => x.CIFNumberTo == g.cif.CIF_Number).Sum(x => x.Mutation_Account)
                            }).ToList());
                        }
                        //Agent & Overseas
                        if (agentlist != null)
                        {
                            // Same join against agents on CustAgentId for type "004". Like the
                            // three blocks above, every row from this section takes tipegroup[0].
                            drkp.AddRange(cifreg.Join(agentlist, cif => cif.Ref_Id, agents => (long?)agents.CustAgentId, (cif, agents) => new { cif, agents }).Where(g => g.cif.CounterPart.CounterPart_Type.CounterPartType_Code == "004").Select(g => new DetailRekap
                            {
                                CIFNumber = g.cif.CIF_Number,
                                Nama = g.agents.CustName,
                                Office_Code = office.OfficeCode,
                                Tipe = tipegroup[0],
                                Balance = detailotw.Where(x => x.CIFNumberTo == g.cif.CIF_Number).Sum(x => x.Mutation_Account)
                            }).ToList());
                        }
                    }
                }

                //Pinjam Meminjam
                if (HPEKS != null)
                {
                    if (HPEKS.Count > 0)
                    {
                        // There is no Status filter here, so every row in this set sent by the
                        // office CIF is counted. The resolution steps below repeat the first
                        // section's steps, applied to detaileks.
                        detaileks = HPEKS.Where(x => x.CIFNumberFrom == OfficeCIF.CIF_Number).ToList();


                        List<string> cifNo = new List<string>();
                        List<string> tempNulCif = new List<string>();
                        // The receiver grouping mirrors the first section, so each distinct
                        // receiver string, including an empty one, appears once.
                        cifNo = detaileks.GroupBy(x => x.CIFNumberTo).Select(x => x.Key).ToList();
                        
                        tempNulCif = detaileks.Where(x => x.MS_AccountTo_Id == null || x.CIFNumberTo == "").Select(x => x.CIFNumberTo).GroupBy(x => x).Select(x => x.Key).ToList();
                        if (cifNo.Count > 0)
                        {
                            if (tempNulCif != null)
                            {
                                if (tempNulCif.Count > 0)
                                {
                                    foreach (var nullcif in tempNulCif)
                                    {
                                        string temp = cifNo.Single(s => s == nullcif);
                                        if (temp != "")
                                            cifNo.Add(nullcif);
                                    }
                                }
                            }
                        }
                        else
                        {
                            cifNo = tempNulCif;
                        }

                        // Register, counterparty and entity resolution happens exactly as in the
                        // first section, but the results are scoped to this block.
                        IList<CIF_Register> cifreg = m_CIFRegisterRepository.GetCIFRegByCIFNumbers(cifNo);
                        List<long> CPID = cifreg.GroupBy(x => x.Counter_Part_Id).Select(g => g.Key).ToList();
                        IList<Counter_Part> counterpart = m_CounterPartRepository.GetCounterPartsByCPID(CPID);
                        List<string> counterpartgroup = counterpart.GroupBy(x => x.CounterPart_Type.CounterPartType_Code).Select(g => g.Key).ToList();
                        IList<RefOffice> reoflist = null;
                        IList<Cust> custlist = null;
                        IList<RefUser> userlist = null;
                        IList<CustAgent> agentlist = null;
                        if (counterpartgroup.Contains("001") || counterpartgroup.Contains("002"))
                        {
                            List<long> tempcp = counterpart.Where(x => x.CounterPart_Type.CounterPartType_Code == "001" || x.CounterPart_Type.CounterPartType_Code == "002").Select(x => x.Id).ToList();
                            List<long> RefofList = cifreg.Where(x => tempcp.Contains(x.Counter_Part_Id)).Select(x => x.Ref_Id.Value).ToList();
                            reoflist = m_RefOfficeRepository.GetRefOfficeByListId(RefofList);
                        }
                        if (counterpartgroup.Contains("005") || counterpartgroup.Contains("006"))
                        {
                            List<long> tempcp = counterpart.Where(x => x.CounterPart_Type.CounterPartType_Code == "005" || x.CounterPart_Type.CounterPartType_Code == "006").Select(x => x.Id).ToList();
                            List<long> RefUserList = cifreg.Where(x => tempcp.Contains(x.Counter_Part_Id)).Select(x => x.Ref_Id.Value).ToList();
                            userlist = m_RefUserRepository.GetRefUserListByUserIdList(RefUserList);
                        }

                        if (counterpartgroup.Contains("003"))
                        {
                            List<long> tempcp = counterpart.Where(x => x.CounterPart_Type.CounterPartType_Code == "003").Select(x => x.Id).ToList();
                            List<long> RefCustList = cifreg.Where(x => tempcp.Contains(x.Counter_Part_Id)).Select(x => x.Ref_Id.Value).ToList();
                            custlist = m_CustRepository.GetCustAllListByListCustId(RefCustList);
                        }

                        if (counterpartgroup.Contains("004"))
                        {
                            List<long> tempcp = counterpart.Where(x => x.CounterPart_Type.CounterPartType_Code == "004").Select(x => x.Id).ToList();
                            List<long> RefAgenList = cifreg.Where(x => tempcp.Contains(x.Counter_Part_Id)).Select(x => x.Ref_Id.Value).ToList();
                            agentlist = m_CustAgentRepository.GetCustAgentAllListByListCustId(RefAgenList);
                        }

                        //Pembelian Valas
                        if (custlist != null)
                        {
                            // Every row in this section takes tipegroup[1] and sums
                            // Mutation_Account over detaileks instead of detailotw; the joins and
                            // type checks are the same as above.
                            drkp.AddRange(cifreg.Join(custlist, cif => cif.Ref_Id, custs => (long?)custs.CustId, (cif, custs) => new { cif, custs }).Where(g => g.cif.CounterPart.CounterPart_Type.CounterPartType_Code == "003").Select(g => new DetailRekap
                            {
                                CIFNumber = g.cif.CIF_Number,
                                Nama = g.custs.CustName,
                                Office_Code = office.OfficeCode,
                                Tipe = tipegroup[1],
                                Balance = detaileks.Where(x => x.CIFNumberTo == g.cif.CIF_Number).Sum(x => x.Mutation_Account)
                            }).ToList());
                        }
                        //Pinjam Meminjam
                        if (reoflist != null)
                        {
                            drkp.AddRange(cifreg.Join(reoflist, cif => cif.Ref_Id, offices => (long?)offices.RefOfficeId, (cif, offices) => new { cif, offices }).Where(g => g.cif.CounterPart.CounterPart_Type.CounterPartType_Code == "001" || g.cif.CounterPart.CounterPart_Type.CounterPartType_Code == "002").Select(g => new DetailRekap
                            {
                                CIFNumber = g.cif.CIF_Number,
                                Nama = g.offices.OfficeName,
                                Office_Code = office.OfficeCode,
                                Tipe = tipegroup[1],
                                Balance = detaileks.Where(x => x.CIFNumberTo == g.cif.CIF_Number).Sum(x => x.Mutation_Account)
                            }).ToList());
                        }
                        //Valas DiCabang
                        if (userlist != null)
                        {
                            drkp.AddRange(cifreg.Join(userlist, cif => cif.Ref_Id, users => (long?)users.RefUserId, (cif, users) => new { cif, users }).Where(g => g.cif.CounterPart.CounterPart_Type.CounterPartType_Code == "005" || g.cif.CounterPart.CounterPart_Type.CounterPartType_Code == "006").Select(g => new DetailRekap
                            {
                                CIFNumber = g.cif.CIF_Number,
                                Nama = g.users.RefEmp.EmpName,
                                Office_Code = office.OfficeCode,
                                Tipe = tipegroup[1],
                                Balance = detaileks.Where(x => x.CIFNumberTo == g.cif.CIF_Number).Sum(x => x.Mutation_Account)
                            }).ToList());
                        }
                        //Agent & Overseas
                        if (agentlist != null)
                        {
                            drkp.AddRange(cifreg.Join(agentlist, cif => cif.Ref_Id, agents => (long?)agents.CustAgentId, (cif, agents) => new { cif, agents }).Where(g => g.cif.CounterPart.CounterPart_Type.CounterPartType_Code == "004").Select(g => new DetailRekap
                            {
                                CIFNumber = g.cif.CIF_Number,
                                Nama = g.agents.CustName,
                                Office_Code = office.OfficeCode,
                                Tipe = tipegroup[1],
                                Balance = detaileks.Where(x => x.CIFNumberTo == g.cif.CIF_Number).Sum(x => x.Mutation_Account)
                            }).ToList());
                        }
                    }
                }

                //Hutang Ke HO
                if (HPCABBALANCE != null)
                {
                    // Rows of the third set sent by the office CIF. The Balance formula below
                    // counts them as positive amounts.
                    detailHO = HPCABBALANCE.Where(x => x.CIFNumberFrom == OfficeCIF.CIF_Number).ToList();
            
                    if (detailHO != null)
                    {
                        // Rows of the fourth set with Status 1 or 4, taken without a sender
                        // filter; the Balance formula subtracts them. HPHOBALANCE is read here
                        // without a null check, so this section needs the fourth fetch to return a
                        // list.
                        List<Account_Transaction> daftarbnho = HPHOBALANCE.Where(x => x.Status == 1 || x.Status == 4).ToList();
                        // Rows with transaction type "016" in Status 2 or 3 are collected so they
                        // can be subtracted together with the settled rows.
                        List<Account_Transaction> detailpending = HPHOBALANCE.Where(x => x.Trans_TypeCode == "016" && (x.Status == 2 || x.Status == 3)).ToList();
                        if (detailpending != null)
                        {
                            if (detailpending.Count > 0)
                            {
                                if (daftarbnho == null)
                                    daftarbnho = new List<Account_Transaction>();
                                // Because pending rows join the same list, one sum covers both.
                                // For example, 250 in Status 1 or 4 plus 50 pending gives
                                // daftarbnho a total of 300 for that receiver.
                                daftarbnho.AddRange(detailpending);
                            }
                        }

                        List<string> cifNo = new List<string>();
                        List<string> tempNulCif = new List<string>();
                        // The receiver list starts from detailHO, and the step below extends it,
                        // so a CIF that appears only in daftarbnho still gets a register lookup.
                        cifNo = detailHO.GroupBy(x => x.CIFNumberTo).Select(x => x.Key).ToList();
                        if (daftarbnho != null)
                        {
                            // Receivers from both lists are combined, each CIF listed once, and
                            // Single below only sees the combined list.
                            cifNo.AddRange(daftarbnho.GroupBy(x => x.CIFNumberTo).Select(x => x.Key).Where(x => !cifNo.Contains(x)).ToList());
                        }
                        // As in the earlier sections, these receivers come only from detailHO, not
                        // from daftarbnho.
                        tempNulCif = detailHO.Where(x => x.MS_AccountTo_Id == null || x.CIFNumberTo == "").Select(x => x.CIFNumberTo).GroupBy(x => x).Select(x => x.Key).ToList();
                        if (cifNo.Count > 0)
                        {
                            if (tempNulCif != null)
                            {
                                if (tempNulCif.Count > 0)
                                {
                                    foreach (var nullcif in tempNulCif)
                                    {
                                        string temp = cifNo.Single(s => s == nullcif);
                                        if (temp != "")
                                            cifNo.Add(nullcif);
                                    }
                                }
                            }
                        }
                        else
                        {
                            cifNo = tempNulCif;
                        }

                        IList<CIF_Register> cifreg = m_CIFRegisterRepository.GetCIFRegByCIFNumbers(cifNo);
                        List<long> CPID = cifreg.GroupBy(x => x.Counter_Part_Id).Select(g => g.Key).ToList();
                        IList<Counter_Part> counterpart = m_CounterPartRepository.GetCounterPartsByCPID(CPID);
                        List<string> counterpartgroup = counterpart.GroupBy(x => x.CounterPart_Type.CounterPartType_Code).Select(g => g.Key).ToList();
                        IList<RefOffice> reoflist = null;
                        // Only office-type receivers ("001" or "002") are resolved in this
                        // section; a receiver of any other type produces no row here.
                        if (counterpartgroup.Contains("001") || counterpartgroup.Contains("002"))
                        {
                            List<long> tempcp = counterpart.Where(x => x.CounterPart_Type.CounterPartType_Code == "001" || x.CounterPart_Type.CounterPartType_Code == "002").Select(x => x.Id).ToList();
                            List<long> RefofList = cifreg.Where(x => tempcp.Contains(x.Counter_Part_Id)).Select(x => x.Ref_Id.Value).ToList();
                            reoflist = m_RefOfficeRepository.GetRefOfficeByListId(RefofList);
                        }

                        //Hutang Ke HO
                        if (reoflist != null)
                        {
                            // Balance is (sum of daftarbnho + sum of detailHO * -1) * -1, which
                            // equals detailHO minus daftarbnho for that CIF. With daftarbnho
                            // summing 300 and detailHO summing 1000 this gives (300 - 1000) * -1 =
                            // 700. Rows take tipegroup[2], which exists at every office.
                            drkp.AddRange(cifreg.Join(reoflist, cif => cif.Ref_Id, offices => (long?)offices.RefOfficeId, (cif, offices) => new { cif, offices }).Where(g => g.cif.CounterPart.CounterPart_Type.CounterPartType_Code == "001" || g.cif.CounterPart.CounterPart_Type.CounterPartType_Code == "002").Select(g => new DetailRekap
                            {
                                CIFNumber = g.cif.CIF_Number,
                                Nama = g.offices.OfficeName,
                                Office_Code = office.OfficeCode,
                                Tipe = tipegroup[2],
                                Balance = (daftarbnho.Where(x => x.CIFNumberTo == g.cif.CIF_Number).Sum(x => x.Mutation_Account) +
                                detailHO.Where(x => x.CIFNumberTo == g.cif.CIF_Number).Sum(x => x.Mutation_Account) * -1) * -1
                            }).ToList());
                        }
                    }
                }

                // Head office only, which is why tipegroup[3] is in range inside this block.
                if (office.OfficeCode == HOOffice.OfficeCode)
                {
                    Counter_Part_Type cpTypeRanger = m_CounterPartTypeRepository.GetCounterPartTypeByCode("006");
                    Counter_Part_Type cpTypeAgen = m_CounterPartTypeRepository.GetCounterPartTypeByCode("004");
                    Counter_Part_Type cpTypeStaff = m_CounterPartTypeRepository.GetCounterPartTypeByCode("003");

                    // Fetched by account type "001", the code of the type "006" counterparty type
                    // and the currency. The call takes no office register and no Status, so this
                    // set is not narrowed to OfficeCIF the way the first three sets are.
                    List<Account_Transaction> DetailRangerBN = m_ACCTransRepository.GetAccTransByAccTypeCodeWithCurr("001", cpTypeRanger.CounterPartType_Code, curr_code);

                    if (DetailRangerBN != null)
                    {
                        if (DetailRangerBN.Count > 0)
                        {
                            List<string> cifNo = new List<string>();
                            List<string> tempNulCif = new List<string>();
                            // This keys on the receiving CIF, like the other sections.
                            cifNo = DetailRangerBN.GroupBy(x => x.CIFNumberTo).Select(x => x.Key).ToList();
                            tempNulCif = DetailRangerBN.Where(x => x.MS_AccountTo_Id == null || x.CIFNumberTo == "").Select(x => x.CIFNumberTo).GroupBy(x => x).Select(x => x.Key).ToList();
                            if (cifNo.Count > 0)
                            {
                                if (tempNulCif != null)
                                {
                                    if (tempNulCif.Count > 0)
                                    {
                                        foreach (var nullcif in tempNulCif)
                                        {
                                   
                                            string temp = cifNo.Single(s => s == nullcif);
                                            if (temp != "")
                                                cifNo.Add(nullcif);
                                        }
                                    }
                                }
                            }
                            else
                            {
                                cifNo = tempNulCif;
                            }

                            // Receiver resolution follows the earlier sections, but only user-type
                            // receivers ("005" or "006") are looked up; other receivers are left
                            // out of this section.
                            IList<CIF_Register> cifreg = m_CIFRegisterRepository.GetCIFRegByCIFNumbers(cifNo);
                            List<long> CPID = cifreg.GroupBy(x => x.Counter_Part_Id).Select(g => g.Key).ToList();
                            IList<Counter_Part> counterpart = m_CounterPartRepository.GetCounterPartsByCPID(CPID);
                            List<string> counterpartgroup = counterpart.GroupBy(x => x.CounterPart_Type.CounterPartType_Code).Select(g => g.Key).ToList();
                            IList<RefUser> userlist = null;
                            if (counterpartgroup.Contains("005") || counterpartgroup.Contains("006"))
                            {
                                List<long> tempcp = counterpart.Where(x => x.CounterPart_Type.CounterPartType_Code == "005" || x.CounterPart_Type.CounterPartType_Code == "006").Select(x => x.Id).ToList();
                                List<long> RefUserList = cifreg.Where(x => tempcp.Contains(x.Counter_Part_Id)).Select(x => x.Ref_Id.Value).ToList();
                                userlist = m_RefUserRepository.GetRefUserListByUserIdList(RefUserList);
                            }

                            //Ranger
                            if (userlist != null)
                            {
                                // Balance sums Mutation_Account over every fetched row sent to
                                // that CIF, and the rows take tipegroup[3].
                                drkp.AddRange(cifreg.Join(userlist, cif => cif.Ref_Id, users => (long?)users.RefUserId, (cif, users) => new { cif, users }).Where(g => g.cif.CounterPart.CounterPart_Type.CounterPartType_Code == "005" || g.cif.CounterPart.CounterPart_Type.CounterPartType_Code == "006").Select(g => new DetailRekap
                                {
                                    CIFNumber = g.cif.CIF_Number,
                                    Nama = g.users.RefEmp.EmpName,
                                    Office_Code = office.OfficeCode,
                                    Tipe = tipegroup[3],
                                    Balance = DetailRangerBN.Where(x => x.CIFNumberTo == g.cif.CIF_Number).Sum(x => x.Mutation_Account)
                                }).ToList());
                            }
                        }
                    }
                }

                // Second head office section: open remittance quantities per customer.
                // tipegroup[5] is only valid because this block runs at the head office.
                if (office.OfficeCode == HOOffice.OfficeCode)
                {
                    IList<Remitance_Balance_Exec_QTY> remitance_exec = null;
                    IList<Trx_Remitance_D> Detail_remitance = null;
                    IList<Remitance_Balance_Unex_QTY> Remitance_Unexecuted = null;

                    // Executed quantities, matched to remittance detail rows by RemitanceDId in
                    // the join below.
                    remitance_exec = m_TrxRemitanceExecRepository.GetRemitance_Unex_QTY();

                    // Detail rows for this office, narrowed to curr_code in memory after the
                    // repository call returns.
                    Detail_remitance = m_TrxRemitanceDRepository.GetRemitanceDetailGroupByCurr(office.OfficeCode).Where(x => x.Currency_Code == curr_code).ToList();
                    // This is a left join, so each detail row is kept even without an executed
                    // record, and Exec_QTY is then 0. A detail with QTY 100 and no execution
                    // yields QTY 100 and Exec_QTY 0.
                    Remitance_Unexecuted = (from detail in Detail_remitance
                                            join exec in remitance_exec on detail.Id equals exec.RemitanceDId
                                            into Details_Exec
                                            from exec in Details_Exec.DefaultIfEmpty()
                                            where detail.Currency_Code == curr_code
                                            select new Remitance_Balance_Unex_QTY()
                                            {
                                                // CustId and the trade type come from the parent
                                                // TrxRemitance, so that parent must be loaded with
                                                // each detail row.
                                                CustId = detail.TrxRemitance.CustId,
                                                Trx_typeCode = detail.TrxRemitance.Trx_TypeCode,
                                                Curr_Code = detail.Currency_Code,
                                                QTY = detail.QTY,
                                                Exec_QTY = (exec == null) ? 0 : exec.Exec_QTY
                                            }).ToList();


                    // Rows are collapsed to one per currency, trade type and customer, with QTY
                    // and Exec_QTY summed. Two BUY rows for one customer with QTY 100 and 50 and
                    // Exec_QTY 0 and 30 become QTY 150 and Exec_QTY 30. The key fields are equal
                    // within a group, so FirstOrDefault can read them from any member.
                    Remitance_Unexecuted = (from final in Remitance_Unexecuted
                                            group final by new
                                            {
                                                final.Curr_Code,
                                                final.Trx_typeCode,
                                                final.CustId
                                            }
                                                into x
                                                select new Remitance_Balance_Unex_QTY()
                                                {
                                                    CustId = x.FirstOrDefault().CustId,
                                                    Trx_typeCode = x.FirstOrDefault().Trx_typeCode,
                                                    Curr_Code = x.FirstOrDefault().Curr_Code,
                                                    QTY = x.Sum(i => i.QTY),
                                                    Exec_QTY = x.Sum(i => i.Exec_QTY)
                                                }).ToList();

                    List<long> CustID = new List<long>();
                    // A customer with both BUY and SELL groups appears twice in this list, which
                    // is passed unchanged to the register lookup.
                    CustID = Remitance_Unexecuted.Select(x => x.CustId).ToList();

                    // Looked up by code "003", the same code that the earlier sections resolve to
                    // customer records.
                    Counter_Part_Type cpTypeAgen = m_CounterPartTypeRepository.GetCounterPartTypeByCode("003");

                    // Registers that reference one of these customer ids under that type. Balance
                    // later matches each register's Ref_Id back to CustId.
                    IList<CIF_Register> cifreg_agen = m_CIFRegisterRepository.GetCIFRegWithRefListNCPType(CustID, cpTypeAgen.Id);

                    // Balance is (BUY QTY - BUY Exec_QTY) + (SELL QTY - SELL Exec_QTY) * -1 for
                    // the customer. BUY 500 with 200 executed and SELL 100 with 40 executed gives
                    // 300 - 60 = 240. Trade types other than BUY and SELL are not counted, and the
                    // name comes from the register itself rather than an entity repository.
                    drkp.AddRange(cifreg_agen.Select(cif => new DetailRekap()
                    {
                        CIFNumber = cif.CIF_Number,
                        Nama = cif.Name,
                        Office_Code = office.OfficeCode,
                        Tipe = tipegroup[5],
                        Balance = Remitance_Unexecuted.Where(x => x.Curr_Code.Equals(curr_code) && x.Trx_typeCode == "BUY" && x.CustId == cif.Ref_Id).Sum(x => x.QTY) -
                                Remitance_Unexecuted.Where(x => x.Curr_Code.Equals(curr_code) && x.Trx_typeCode == "BUY" && x.CustId == cif.Ref_Id).Sum(x => x.Exec_QTY) +
                                (Remitance_Unexecuted.Where(x => x.Curr_Code.Equals(curr_code) && x.Trx_typeCode == "SELL" && x.CustId == cif.Ref_Id).Sum(x => x.QTY) -
                                Remitance_Unexecuted.Where(x => x.Curr_Code.Equals(curr_code) && x.Trx_typeCode == "SELL" && x.CustId == cif.Ref_Id).Sum(x => x.Exec_QTY)) * -1
                    }).ToList());
                }

                if (drkp != null)
                {
                    if (drkp.Count > 0)
                    {
                        // Every row whose balance is exactly zero is removed, across all sections,
                        // so a counterparty whose amounts cancel out does not appear in the
                        // result.
                        drkp = drkp.Where(x => x.Balance != 0).ToList();
                    }
                }


            }
            // Returns the filtered rows, or the empty list created at the start when the currency
            // is the base currency.
            return drkp;
        }

    }
}
