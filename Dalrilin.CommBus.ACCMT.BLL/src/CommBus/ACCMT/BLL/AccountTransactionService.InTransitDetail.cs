/*
 * Builds a per-counterparty breakdown of an office's foreign-currency positions, returning one
 * DetailRekap row for each destination CIF in each category. Each category follows the same
 * pipeline: it fetches account transactions for the currency, keeps the relevant ones, collects
 * their destination CIF numbers and resolves them through the CIF register to counterparts. It
 * then looks up display names from the office, customer, user or agent repositories according to
 * the counterpart type code, and sums Mutation_Account per CIF into the Balance. All offices get
 * the first three categories, built from transactions of the office's own CIF; the head office
 * also gets three categories queried by account type and counterpart type rather than by CIF. Rows
 * from all categories go into one list, and zero balances are removed at the end.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Dalrilin.BLL;
using Dalrilin.DAL.Interface;
using Dalrilin.CommBus.ACCMT.BLL.Interface;
using Dalrilin.CommBus.ACCMT.DAL.Interface;
using Dalrilin.CommBus.ACCMT.DomainModel;
using Dalrilin.DomainModel.User_Management;
using Dalrilin.Exception;
using LangResource;
using Dalrilin.CommBus.KYC.DAL.Interface;
using Dalrilin.CommBus.KYC.DomainModel;
using Dalrilin.Valas.DAL.Interface;
using Dalrilin.Valas.DomainModel;

using Unity;
using Dalrilin.DomainModel.Organization;

namespace Dalrilin.CommBus.ACCMT.BLL
{
    public partial class AccountTransactionService : PagingService, IAccountTransService
    {
        /// <summary>
        /// Returns the detail rows for curr_code as seen from office, using HOOffice only to decide
        /// whether office is the head office. A CIF can appear once per category, so the same
        /// CIFNumber may occur in several rows with different Tipe values.
        /// </summary>
        public List<DetailRekap> GetDetailOTWStockOfficeBN(string curr_code, string base_currency, RefOffice office,RefOffice HOOffice)
        {
            // The list starts empty and is returned unchanged when the currency is the base
            // currency, so callers get an empty list rather than null in that case.
            var ListDetailRekap = new List<DetailRekap>();
            // The string comparison is ordinal and case-sensitive, so a curr_code that differs
            // from base_currency only in letter case is still processed as a foreign currency.
            if (curr_code != base_currency)
            {
                #region Global
                CIF_Register OfficeCIF = null;
                // OTWSTOCK, HPEKS and HUTANGKEHO hold the filtered transactions of their sections;
                // the Balance lambdas in each section sum over them per destination CIF.
                List<Account_Transaction>  OTWSTOCK = new List<Account_Transaction> () ,HPEKS = new List<Account_Transaction>() ,HUTANGKEHO= new List<Account_Transaction>() ;
                // Label per section by index: 0 for the OTW stock rows, 1 for H/P EKS, 2 for H/P
                // HO CAB, 3 for Ranger, 4 for Agent and 5 for Overseas. Indexes 3 to 5 are read
                // only inside the head-office branch, which uses the same condition that keeps
                // this six-entry array.
                string[] tipegroup = new string[]{ "OTW HO EKS", "H/P EKS", "H/P HO CAB", "Ranger", "Agent","Overseas"};
                #endregion
                // The Ids of the counterpart types with codes 002 and 001 pick which CIF
                // registration stands for the office; if either lookup returns null, the .Id
                // accesses below throw.
                var cptypecab = m_CounterPartTypeRepository.GetCounterPartTypeByCode("002");
                var cptypeho = m_CounterPartTypeRepository.GetCounterPartTypeByCode("001");
                // By default the office is represented by its CIF registered under type 002. This
                // lookup runs even for the head office and is then overwritten.
                OfficeCIF = m_CIFRegisterRepository.GetCIFRegWithRefNCPType(office.RefOfficeId, cptypecab.Id);
                // The head office is recognised by equal OfficeCode, not by object identity, and
                // its CIF is taken under type 001 instead.
                if (office.OfficeCode == HOOffice.OfficeCode)
                {
                    OfficeCIF = m_CIFRegisterRepository.GetCIFRegWithRefNCPType(HOOffice.RefOfficeId, cptypeho.Id);
                }
                else
                {
                    // Branch offices get only three labels, and the first reads "OTW EKS" instead
                    // of "OTW HO EKS".
                    tipegroup = new string[] { "OTW EKS", "H/P EKS", "H/P HO CAB" };
                }

                // All four queries are scoped to the single office CIF and the currency. Stock and
                // BN HO balance use account type 001 and the two H/P lists use 003, each filtered
                // by its own list of transaction type codes. OfficeCIF must be non-null here.
                var daftarbnstock = m_ACCTransRepository.GetTransBy_CIF_AccType_TransTypewithCurr(new List<long>() { OfficeCIF.Id },curr_code, "001", DaftarKodeBNOTW);
                var daftarhpeks = m_ACCTransRepository.GetTransBy_CIF_AccType_TransTypewithCurr(new List<long>() { OfficeCIF.Id }, curr_code, "003", DaftarKodeHPEKS);
                var daftarhpho = m_ACCTransRepository.GetTransBy_CIF_AccType_TransTypewithCurr(new List<long>() { OfficeCIF.Id }, curr_code, "003", DaftarKodeHPCabBalance);
                // daftarbnhobalance is used only in the HUTANGKEHO section, where it offsets the
                // H/P HO amounts.
                var daftarbnhobalance = m_ACCTransRepository.GetTransBy_CIF_AccType_TransTypewithCurr(new List<long>() { OfficeCIF.Id }, curr_code, "001", DaftarKodeBNHOBalance);

                // A null list and an empty list both skip the OTW stock section, and no rows are
                // added for it.
                if (daftarbnstock != null)
                {
                    if (daftarbnstock.Count > 0)
                    {
                        #region OTW STOK
                        // Only transactions sent from the office's own CIF with Status 2 count
                        // towards stock; sums over these rows become the balances of this section.
                        OTWSTOCK = daftarbnstock.Where(x => x.CIFNumberFrom == OfficeCIF.CIF_Number && x.Status == 2).ToList();
                        List<string> datacif = new List<string>();
                        // GroupBy followed by Key yields the distinct destination CIF numbers in
                        // order of first appearance, including a null key if some rows have no
                        // CIFNumberTo.
                        datacif = OTWSTOCK.GroupBy(x => x.CIFNumberTo).Select(x => x.Key).ToList();
                        // nullcif takes the destination keys of rows with no destination account
                        // id or an empty CIFNumberTo. Because it comes from the same OTWSTOCK
                        // rows, every key in it is also in datacif.
                        List<string> nullcif = OTWSTOCK.Where(x => x.MS_AccountTo_Id == null || x.CIFNumberTo == "").GroupBy(x => x.CIFNumberTo).Select(x => x.Key).ToList();

                        // When datacif has entries, each nullcif key is looked up in it and
                        // appended again unless it is the empty string.
                        if (datacif.Count > 0)
                        {
                            if (nullcif != null)
                            {
                                if (nullcif.Count > 0)
                                {
                                    foreach (var numbernull in nullcif)
                                    {
                                        // Single requires exactly one match. It finds one because
                                        // datacif holds distinct keys and each key is added back
                                        // only after its own lookup. A null key also matches,
                                        // since null == null is true.
                                        var dataresult = datacif.Single(s => s == numbernull);
                                        if (dataresult != "")
                                            datacif.Add(numbernull);
                                    }
                                }
                            }
                        }
                        else
                        {
                            // datacif is empty only when OTWSTOCK is empty, so nullcif is empty as
                            // well and the register lookup gets an empty list.
                            datacif = nullcif;
                        }

                        // The register rows carry Counter_Part_Id, which leads to the counterpart
                        // type, and Ref_Id, whose meaning depends on that type: office id, user
                        // id, customer id or agent id.
                        var hasilcif = m_CIFRegisterRepository.GetCIFRegByCIFNumbers(datacif);
                        // Distinct counterpart ids, so each counterpart is loaded once even when
                        // several CIFs share it.
                        List<long> cpid = hasilcif.GroupBy(x => x.Counter_Part_Id).Select(g => g.Key).ToList();
                        var cptype = m_CounterPartRepository.GetCounterPartsByCPID(cpid);
                        // The set of type codes present decides which of the four name sources are
                        // queried below. Sources for types that do not occur stay null, and their
                        // join blocks are skipped.
                        var hasilcptype = cptype.GroupBy(x => x.CounterPart_Type.CounterPartType_Code).Select(g => g.Key).ToList();
                        IList<RefOffice> cust = null;
                        IList<Cust> custs = null;
                        IList<RefUser> users = null;
                        IList<CustAgent> agents = null;
                        // Types 001 and 002 resolve to offices: Ref_Id of those register rows is
                        // taken as RefOfficeId. The (long) cast requires Ref_Id to be non-null for
                        // these rows and throws otherwise.
                        if (hasilcptype.Contains("001") || hasilcptype.Contains("002"))
                        {
                            List<long> tempcp = cptype.Where(x => x.CounterPart_Type.CounterPartType_Code == "001" || x.CounterPart_Type.CounterPartType_Code == "002").Select(x => x.Id).ToList();
                            List<long> tempccif = hasilcif.Where(x => tempcp.Contains(x.Counter_Part_Id)).Select(x => (long)x.Ref_Id).ToList();
                            cust = m_RefOfficeRepository.GetRefOfficeByListId(tempccif);
                        }
                        // Types 005 and 006 resolve to users, whose employee name is shown later.
                        if (hasilcptype.Contains("005") || hasilcptype.Contains("006"))
                        {
                            List<long> tempcp = cptype.Where(x => x.CounterPart_Type.CounterPartType_Code == "005" || x.CounterPart_Type.CounterPartType_Code == "006").Select(x => x.Id).ToList();
                            List<long> tempccif = hasilcif.Where(x => tempcp.Contains(x.Counter_Part_Id)).Select(x => (long)x.Ref_Id).ToList();
                            users = m_RefUserRepository.GetRefUserListByUserIdList(tempccif);
                        }
                        // Type 003 resolves to customers by CustId.
                        if (hasilcptype.Contains("003"))
                        {
                            List<long> tempcp = cptype.Where(x => x.CounterPart_Type.CounterPartType_Code == "003").Select(x => x.Id).ToList();
                            List<long> tempccif = hasilcif.Where(x => tempcp.Contains(x.Counter_Part_Id)).Select(x => (long)x.Ref_Id).ToList();
                            custs = m_CustRepository.GetCustAllListByListCustId(tempccif);
                        }
                        // Type 004 resolves to agents by CustAgentId.
                        if (hasilcptype.Contains("004"))
                        {
                            List<long> tempcp = cptype.Where(x => x.CounterPart_Type.CounterPartType_Code == "004").Select(x => x.Id).ToList();
                            List<long> tempccif = hasilcif.Where(x => tempcp.Contains(x.Counter_Part_Id)).Select(x => (long)x.Ref_Id).ToList();
                            agents = m_CustAgentRepository.GetCustAgentAllListByListCustId(tempccif);
                        }

                        // The join matches on Ref_Id alone, and Ref_Id values from different
                        // sources can coincide. For example, a type-003 row and a type-001 row
                        // both with Ref_Id 7 would both join customer 7. The Where on the
                        // counterpart type keeps only the 003 row. The filter reads the
                        // CounterPart and CounterPart_Type navigation properties of each register
                        // row.
                        if (custs != null)
                        {
                            // Balance sums Mutation_Account over every OTWSTOCK row sent to this
                            // CIF; for example, rows of 100 and 250 give 350. Office_Code is
                            // always the requested office, not the counterparty's office.
                            ListDetailRekap.AddRange(hasilcif.Join(custs, cif => cif.Ref_Id, cst => (long?)cst.CustId, (cif, cst) => new
                            {
                                cif = cif,
                                custs = cst
                            }).Where(g => g.cif.CounterPart.CounterPart_Type.CounterPartType_Code == "003")
                                        .Select(g => new DetailRekap()
                                        {
                                            CIFNumber = g.cif.CIF_Number,
                                            Nama = g.custs.CustName,
                                            Office_Code = office.OfficeCode,
                                            Tipe = tipegroup[0],
                                            Balance = OTWSTOCK.Where(x => x.CIFNumberTo == g.cif.CIF_Number).Sum(x => x.Mutation_Account)
                                        }).ToList());
                        }
                        // Office counterparties (001 or 002) are named by OfficeName, with the
                        // same balance rule as the customer rows.
                        if (cust != null)
                        {
                            ListDetailRekap.AddRange(hasilcif.Join(cust, cif => cif.Ref_Id, offices => (long?)offices.RefOfficeId, (cif, offices) => new
                            {
                                cif = cif,
                                offices = offices
                            }).Where(g => g.cif.CounterPart.CounterPart_Type.CounterPartType_Code == "001" || g.cif.CounterPart.CounterPart_Type.CounterPartType_Code == "002" )
                                        .Select(g => new DetailRekap()
                                        {
                                            CIFNumber = g.cif.CIF_Number,
                                            Nama = g.offices.OfficeName,
                                            Office_Code = office.OfficeCode,
                                            Tipe = tipegroup[0],
                                            Balance = OTWSTOCK.Where(x => x.CIFNumberTo == g.cif.CIF_Number).Sum(x => x.Mutation_Account)
                                        }).ToList());
                        }
                        // User counterparties (005 or 006) are named through RefEmp.EmpName, so
                        // each joined user needs a loaded RefEmp.
                        if (users != null)
                        {
                            ListDetailRekap.AddRange(hasilcif.Join(users, cif => cif.Ref_Id, usr => (long?)usr.RefUserId, (cif, usr) => new
                            {
                                cif = cif,
                                users = usr
                            }).Where(g => g.cif.CounterPart.CounterPart_Type.CounterPartType_Code == "005" || g.cif.CounterPart.CounterPart_Type.CounterPartType_Code == "006")
                                        .Select(g => new DetailRekap()
                                        {
                                            CIFNumber = g.cif.CIF_Number,
                                            Nama = g.users.RefEmp.EmpName,
                                            Office_Code = office.OfficeCode,
                                            Tipe = tipegroup[0],
                                            Balance = OTWSTOCK.Where(x => x.CIFNumberTo == g.cif.CIF_Number).Sum(x => x.Mutation_Account)
                                        })
                                        .ToList());
                        }
                        // Agent counterparties (004) are named by the agent's CustName.
                        if (agents != null)
                        {
                            ListDetailRekap.AddRange(hasilcif.Join(agents, cif => cif.Ref_Id, agt => (long?)agt.CustAgentId, (cif, agt) => new
                            {
                                cif = cif,
                                agents = agt
                            }).Where(g => g.cif.CounterPart.CounterPart_Type.CounterPartType_Code == "004")
                                        .Select(g => new DetailRekap()
                                        {
                                            CIFNumber = g.cif.CIF_Number,
                                            Nama = g.agents.CustName,
                                            Office_Code = office.OfficeCode,
                                            Tipe = tipegroup[0],
                                            Balance = OTWSTOCK.Where(x => x.CIFNumberTo == g.cif.CIF_Number).Sum(x => x.Mutation_Account)
                                        })
                                        .ToList());
                        }
                        #endregion

                    }
                }

                // The H/P EKS section repeats the stock pipeline on daftarhpeks and labels its
                // rows with index 1.
                if (daftarhpeks != null)
                {
                    if (daftarhpeks.Count > 0)
                    {
                        #region HPEKS
                        // Unlike the stock section, there is no Status filter here: every
                        // transaction from the office CIF counts towards the balance.
                        HPEKS = daftarhpeks.Where(x => x.CIFNumberFrom == OfficeCIF.CIF_Number).ToList();
                        List<string> datacif = new List<string>();
                        datacif = HPEKS.GroupBy(x => x.CIFNumberTo).Select(x => x.Key).ToList();
                        List<string> nullcif = HPEKS.Where(x => x.MS_AccountTo_Id == null || x.CIFNumberTo == "").GroupBy(x => x.CIFNumberTo).Select(x => x.Key).ToList();

                        if (datacif.Count > 0)
                        {
                            if (nullcif != null)
                            {
                                if (nullcif.Count > 0)
                                {
                                    foreach (var numbernull in nullcif)
                                    {
                                        // Single finds exactly one match for the same reason as in
                                        // the stock section: keys in nullcif come from the same
                                        // HPEKS rows as datacif.
                                        var dataresult = datacif.Single(s => s == numbernull);
                                        if (dataresult != "")
                                            datacif.Add(numbernull);
                                    }
                                }
                            }
                        }
                        else
                        {
                            datacif = nullcif;
                        }

                        // The register, counterpart and name lookups below mirror the stock
                        // section and produce the same four kinds of rows, differing only in label
                        // and source list.
                        var hasilcif = m_CIFRegisterRepository.GetCIFRegByCIFNumbers(datacif);
                        List<long> cpid = hasilcif.GroupBy(x => x.Counter_Part_Id).Select(g => g.Key).ToList();
                        var cptype = m_CounterPartRepository.GetCounterPartsByCPID(cpid);
                        var hasilcptype = cptype.GroupBy(x => x.CounterPart_Type.CounterPartType_Code).Select(g => g.Key).ToList();
                        IList<RefOffice> cust = null;
                        IList<Cust> custs = null;
                        IList<RefUser> users = null;
                        IList<CustAgent> agents = null;
                        if (hasilcptype.Contains("001") || hasilcptype.Contains("002"))
                        {
                            List<long> tempcp = cptype.Where(x => x.CounterPart_Type.CounterPartType_Code == "001" || x.CounterPart_Type.CounterPartType_Code == "002").Select(x => x.Id).ToList();
                            List<long> tempccif = hasilcif.Where(x => tempcp.Contains(x.Counter_Part_Id)).Select(x => (long)x.Ref_Id).ToList();
                            cust = m_RefOfficeRepository.GetRefOfficeByListId(tempccif);
                        }
                        if (hasilcptype.Contains("005") || hasilcptype.Contains("006"))
                        {
                            List<long> tempcp = cptype.Where(x => x.CounterPart_Type.CounterPartType_Code == "005" || x.CounterPart_Type.CounterPartType_Code == "006").Select(x => x.Id).ToList();
                            List<long> tempccif = hasilcif.Where(x => tempcp.Contains(x.Counter_Part_Id)).Select(x => (long)x.Ref_Id).ToList();
                            users = m_RefUserRepository.GetRefUserListByUserIdList(tempccif);
                        }
                        if (hasilcptype.Contains("003"))
                        {
                            List<long> tempcp = cptype.Where(x => x.CounterPart_Type.CounterPartType_Code == "003").Select(x => x.Id).ToList();
                            List<long> tempccif = hasilcif.Where(x => tempcp.Contains(x.Counter_Part_Id)).Select(x => (long)x.Ref_Id).ToList();
                            custs = m_CustRepository.GetCustAllListByListCustId(tempccif);
                        }
                        if (hasilcptype.Contains("004"))
                        {
                            List<long> tempcp = cptype.Where(x => x.CounterPart_Type.CounterPartType_Code == "004").Select(x => x.Id).ToList();
                            List<long> tempccif = hasilcif.Where(x => tempcp.Contains(x.Counter_Part_Id)).Select(x => (long)x.Ref_Id).ToList();
                            agents = m_CustAgentRepository.GetCustAgentAllListByListCustId(tempccif);
                        }

                        if (custs != null)
                        {
                            // Customer rows of this section sum HPEKS rather than OTWSTOCK.
                            ListDetailRekap.AddRange(hasilcif.Join(custs, cif => cif.Ref_Id, cst => (long?)cst.CustId, (cif, cst) => new
                            {
                                cif = cif,
                                custs = cst
                            }).Where(g => g.cif.CounterPart.CounterPart_Type.CounterPartType_Code == "003")
                                        .Select(g => new DetailRekap()
                                        {
                                            CIFNumber = g.cif.CIF_Number,
                                            Nama = g.custs.CustName,
                                            Office_Code = office.OfficeCode,
                                            Tipe = tipegroup[1],
                                            Balance = HPEKS.Where(x => x.CIFNumberTo == g.cif.CIF_Number).Sum(x => x.Mutation_Account)
                                        }).ToList());
                        }
                        if (cust != null)
                        {
                            // Office rows of this section, labelled with index 1.
                            ListDetailRekap.AddRange(hasilcif.Join(cust, cif => cif.Ref_Id, offices => (long?)offices.RefOfficeId, (cif, offices) => new
                            {
                                cif = cif,
                                offices = offices
                            }).Where(g => g.cif.CounterPart.CounterPart_Type.CounterPartType_Code == "001" || g.cif.CounterPart.CounterPart_Type.CounterPartType_Code == "002")
                                        .Select(g => new DetailRekap()
                                        {
                                            CIFNumber = g.cif.CIF_Number,
                                            Nama = g.offices.OfficeName,
                                            Office_Code = office.OfficeCode,
                                            Tipe = tipegroup[1],
                                            Balance = HPEKS.Where(x => x.CIFNumberTo == g.cif.CIF_Number).Sum(x => x.Mutation_Account)
                                        }).ToList());
                        }
                        if (users != null)
                        {
                            // User rows of this section, named through RefEmp.EmpName.
                            ListDetailRekap.AddRange(hasilcif.Join(users, cif => cif.Ref_Id, usr => (long?)usr.RefUserId, (cif, usr) => new
                            {
                                cif = cif,
                                users = usr
                            }).Where(g => g.cif.CounterPart.CounterPart_Type.CounterPartType_Code == "005" || g.cif.CounterPart.CounterPart_Type.CounterPartType_Code == "006")
                                        .Select(g => new DetailRekap()
                                        {
                                            CIFNumber = g.cif.CIF_Number,
                                            Nama = g.users.RefEmp.EmpName,
                                            Office_Code = office.OfficeCode,
                                            Tipe = tipegroup[1],
                                            Balance = HPEKS.Where(x => x.CIFNumberTo == g.cif.CIF_Number).Sum(x => x.Mutation_Account)
                                        })
                                        .ToList());
                        }
                        if (agents != null)
                        {
                            // Agent rows of this section, labelled with index 1.
                            ListDetailRekap.AddRange(hasilcif.Join(agents, cif => cif.Ref_Id, agt => (long?)agt.CustAgentId, (cif, agt) => new
                            {
                                cif = cif,
                                agents = agt
                            }).Where(g => g.cif.CounterPart.CounterPart_Type.CounterPartType_Code == "004")
                                        .Select(g => new DetailRekap()
                                        {
                                            CIFNumber = g.cif.CIF_Number,
                                            Nama = g.agents.CustName,
                                            Office_Code = office.OfficeCode,
                                            Tipe = tipegroup[1],
                                            Balance = HPEKS.Where(x => x.CIFNumberTo == g.cif.CIF_Number).Sum(x => x.Mutation_Account)
                                        })
                                        .ToList());
                        }
                        #endregion
                    }
                }

                // This section checks only for null, not for an empty list. An empty daftarhpho
                // still runs the lookups, and BN HO balance rows alone can still produce office
                // rows.
                if (daftarhpho != null)
                {
                    #region HUTANGKEHO
                    // Where plus ToList always yields a list, so the block below runs whenever
                    // daftarhpho is non-null.
                    HUTANGKEHO = daftarhpho.Where(x => x.CIFNumberFrom == OfficeCIF.CIF_Number).ToList();
                    if (HUTANGKEHO != null)
                    {
                        var daftarbnho = daftarbnhobalance.Where(x => x.Status == 1 || x.Status == 4).ToList();
                        var transbnho = daftarbnhobalance.Where(x => x.Trans_TypeCode == "016" && (x.Status == 2 || x.Status == 3)).ToList();
                        if (transbnho != null)
                        {
                            if (transbnho.Count > 0)
                            {
                                // daftarbnho comes from ToList, so it is already a list. The type
                                // 016 rows are appended to it, and the offset combines both sets.
                                if (daftarbnho == null)
                                    daftarbnho = new List<Account_Transaction>();

                                daftarbnho.AddRange(transbnho);
                            }
                        }
                        List<string> datacif = new List<string>();
                        // Destination CIFs are taken from both H/P HO rows and BN HO offset rows,
                        // so a CIF that appears only in the offset still gets resolved and can
                        // receive a row.
                        datacif = HUTANGKEHO.GroupBy(x => x.CIFNumberTo).Select(x => x.Key).ToList();
                        if (daftarbnho != null)
                        {
                            datacif.AddRange(daftarbnho.GroupBy(x => x.CIFNumberTo).Select(x => x.Key).ToList());
                        }
                        // nullcif is built from the H/P HO rows only; the offset rows do not
                        // contribute to it.
                        List<string> nullcif = HUTANGKEHO.Where(x => x.MS_AccountTo_Id == null || x.CIFNumberTo == "").GroupBy(x => x.CIFNumberTo).Select(x => x.Key).ToList();
                        if (datacif.Count > 0)
                        {
                            if (nullcif != null)
                            {
                                if (nullcif.Count > 0)
                                {
                                    foreach (var numbernull in nullcif)
                                    {
                                        // FirstOrDefault does not throw when a key is absent. A
                                        // missing or null key yields null, which is not "", so the
                                        // key is appended anyway.
                                        var dataresult = datacif.FirstOrDefault(s => s == numbernull);
                                        if (dataresult != "")
                                            datacif.Add(numbernull);
                                    }
                                }
                            }
                        }
                        else
                        {
                            datacif = nullcif;
                        }

                        // Only office counterparties (001 or 002) are named in this section; CIFs
                        // of other types are resolved but produce no rows.
                        var hasilcif = m_CIFRegisterRepository.GetCIFRegByCIFNumbers(datacif);
                        List<long> cpid = hasilcif.GroupBy(x => x.Counter_Part_Id).Select(g => g.Key).ToList();
                        var cptype = m_CounterPartRepository.GetCounterPartsByCPID(cpid);
                        var hasilcptype = cptype.GroupBy(x => x.CounterPart_Type.CounterPartType_Code).Select(g => g.Key).ToList();
                        IList<RefOffice> cust = null;
                        if (hasilcptype.Contains("001") || hasilcptype.Contains("002"))
                        {
                            List<long> tempcp = cptype.Where(x => x.CounterPart_Type.CounterPartType_Code == "001" || x.CounterPart_Type.CounterPartType_Code == "002").Select(x => x.Id).ToList();
                            List<long> tempccif = hasilcif.Where(x => tempcp.Contains(x.Counter_Part_Id)).Select(x => (long)x.Ref_Id).ToList();
                            cust = m_RefOfficeRepository.GetRefOfficeByListId(tempccif);
                        }
                        if (cust != null)
                        {
                            // Balance equals the H/P HO sum minus the BN HO sum for the CIF. For
                            // example, H/P HO 500 and BN HO 200 give (200 + 500 × -1) × -1 = 300.
                            ListDetailRekap.AddRange(hasilcif.Join(cust, cif => cif.Ref_Id, offices => (long?)offices.RefOfficeId, (cif, offices) => new
                            {
                                cif = cif,
                                offices = offices
                            }).Where(g => g.cif.CounterPart.CounterPart_Type.CounterPartType_Code == "001" || g.cif.CounterPart.CounterPart_Type.CounterPartType_Code == "002")
                                        .Select(g => new DetailRekap()
                                        {
                                            CIFNumber = g.cif.CIF_Number,
                                            Nama = g.offices.OfficeName,
                                            Office_Code = office.OfficeCode,
                                            Tipe = tipegroup[2],
                                            Balance = ((daftarbnho.Where(x => x.CIFNumberTo == g.cif.CIF_Number).Sum(x => x.Mutation_Account) + (HUTANGKEHO.Where(x => x.CIFNumberTo == g.cif.CIF_Number).Sum(x => x.Mutation_Account) * -1)) * -1)
                                        }).ToList());
                        }
                        #endregion
                    }
                }

                // This is the same head-office test as at the start, so tipegroup has six entries
                // whenever the indexes 3 to 5 below are used.
                if (office.OfficeCode == HOOffice.OfficeCode)
                {
                    // These three type lookups must return non-null for the codes used here; only
                    // their CounterPartType_Code feeds the account queries below, and cpagent is
                    // not read afterwards.
                    var cptyperangerho = m_CounterPartTypeRepository.GetCounterPartTypeByCode("006");//Ranger
                    var cptypehphp = m_CounterPartTypeRepository.GetCounterPartTypeByCode("004");
                    var cpagent = m_CounterPartTypeRepository.GetCounterPartTypeByCode("003");
                    #region RANGER
                    // The Ranger query is not scoped to the office CIF or to CIFNumberFrom. It
                    // takes account type 001 for the given counterpart type code and currency, and
                    // every returned row counts towards the balance.
                    List<Account_Transaction> DetailRangerBN = m_ACCTransRepository.GetAccTransByAccTypeCodeWithCurr("001", cptyperangerho.CounterPartType_Code, curr_code);
                    if (DetailRangerBN != null)
                    {
                        if (DetailRangerBN.Count > 0)
                        {
                            List<string> datacif = new List<string>();
                            // Distinct destination CIFs of the Ranger transactions, built in the
                            // same way as in the earlier sections.
                            datacif = DetailRangerBN.GroupBy(x => x.CIFNumberTo).Select(x => x.Key).ToList();
                            List<string> nullcif = DetailRangerBN.Where(x => x.MS_AccountTo_Id == null || x.CIFNumberTo == "").GroupBy(x => x.CIFNumberTo).Select(x => x.Key).ToList();
                            if (datacif.Count > 0)
                            {
                                if (nullcif != null)
                                {
                                    if (nullcif.Count > 0)
                                    {
                                        foreach (var numbernull in nullcif)
                                        {
                                            // FirstOrDefault is used here as in the H/P HO
                                            // section, so a null key is also appended and no
                                            // exception is thrown.
                                            var dataresult = datacif.FirstOrDefault(s => s == numbernull);
                                            if (dataresult != "")
                                                datacif.Add(numbernull);
                                        }
                                    }
                                }
                            }
                            else
                            {
                                datacif = nullcif;
                            }

                            // Ranger CIFs are resolved to counterparts; only user-type
                            // counterparts (005 or 006) are named in this section.
                            var hasilcif = m_CIFRegisterRepository.GetCIFRegByCIFNumbers(datacif);
                            List<long> cpid = hasilcif.GroupBy(x => x.Counter_Part_Id).Select(g => g.Key).ToList();
                            var cptype = m_CounterPartRepository.GetCounterPartsByCPID(cpid);
                            var hasilcptype = cptype.GroupBy(x => x.CounterPart_Type.CounterPartType_Code).Select(g => g.Key).ToList();
                            IList<RefUser> users = null;
                            if (hasilcptype.Contains("005") || hasilcptype.Contains("006"))
                            {
                                List<long> tempcp = cptype.Where(x => x.CounterPart_Type.CounterPartType_Code == "005" || x.CounterPart_Type.CounterPartType_Code == "006").Select(x => x.Id).ToList();
                                // These ids are Ref_Id values of user-type register rows and are
                                // passed as RefUser ids; the cast needs Ref_Id to be non-null.
                                List<long> hasilempID = hasilcif.Where(x => tempcp.Contains(x.Counter_Part_Id)).Select(x => (long)x.Ref_Id).ToList();
                                users = m_RefUserRepository.GetRefUserListByUserIdList(hasilempID);
                            }
                            if (users != null)
                            {
                                // Ranger rows are labelled with index 3 and keep the sign of the
                                // summed mutations.
                                ListDetailRekap.AddRange(hasilcif.Join(users, cif => cif.Ref_Id, usr => (long?)usr.RefUserId, (cif, usr) => new
                                {
                                    cif = cif,
                                    users = usr
                                }).Where(g => g.cif.CounterPart.CounterPart_Type.CounterPartType_Code == "005" || g.cif.CounterPart.CounterPart_Type.CounterPartType_Code == "006")
                                            .Select(g => new DetailRekap()
                                            {
                                                CIFNumber = g.cif.CIF_Number,
                                                Nama = g.users.RefEmp.EmpName,
                                                Office_Code = office.OfficeCode,
                                                Tipe = tipegroup[3],
                                                Balance = DetailRangerBN.Where(x => x.CIFNumberTo == g.cif.CIF_Number).Sum(x => x.Mutation_Account)
                                            })
                                            .ToList());
                            }
                        }
                    }
                    #endregion
                    #region AGENT
                    // The Agent query uses account type 003 with the code of the type looked up as
                    // cptypehphp, again across all CIFs rather than only the office's CIF.
                    List<Account_Transaction> DetailAgentHP = m_ACCTransRepository.GetAccTransByAccTypeCodeWithCurr("003", cptypehphp.CounterPartType_Code, curr_code);
                    if (DetailAgentHP != null)
                    {
                        if (DetailAgentHP.Count > 0)
                        {
                            List<string> datacif = new List<string>();
                            // Distinct destination CIFs of the agent transactions, with the same
                            // null-key handling as before.
                            datacif = DetailAgentHP.GroupBy(x => x.CIFNumberTo).Select(x => x.Key).ToList();
                            List<string> nullcif = DetailAgentHP.Where(x => x.MS_AccountTo_Id == null || x.CIFNumberTo == "").GroupBy(x => x.CIFNumberTo).Select(x => x.Key).ToList();
                            if (datacif.Count > 0)
                            {
                                if (nullcif != null)
                                {
                                    if (nullcif.Count > 0)
                                    {
                                        foreach (var numbernull in nullcif)
                                        {
                                            var dataresult = datacif.FirstOrDefault(s => s == numbernull);
                                            if (dataresult != "")
                                                datacif.Add(numbernull);
                                        }
                                    }
                                }
                            }
                            else
                            {
                                datacif = nullcif;
                            }
                            // Only agent counterparts (004) are named in this section, even if
                            // other types resolve.
                            var hasilcif = m_CIFRegisterRepository.GetCIFRegByCIFNumbers(datacif);
                            List<long> cpid = hasilcif.GroupBy(x => x.Counter_Part_Id).Select(g => g.Key).ToList();
                            var cptype = m_CounterPartRepository.GetCounterPartsByCPID(cpid);
                            var hasilcptype = cptype.GroupBy(x => x.CounterPart_Type.CounterPartType_Code).Select(g => g.Key).ToList();
                            IList<CustAgent> agents = null;
                            if (hasilcptype.Contains("004"))
                            {
                                List<long> tempcp = cptype.Where(x => x.CounterPart_Type.CounterPartType_Code == "004").Select(x => x.Id).ToList();
                                List<long> hasilccif = hasilcif.Where(x => tempcp.Contains(x.Counter_Part_Id)).Select(x => (long)x.Ref_Id).ToList();
                                agents = m_CustAgentRepository.GetCustAgentAllListByListCustId(hasilccif);
                            }
                            if (agents != null)
                            {
                                // Agent rows are labelled with index 4 and negate the sum. For
                                // example, mutations of -300 and -450 give a Balance of 750.
                                ListDetailRekap.AddRange(hasilcif.Join(agents, cif => cif.Ref_Id, agt => (long?)agt.CustAgentId, (cif, agt) => new
                                {
                                    cif = cif,
                                    agents = agt
                                }).Where(g => g.cif.CounterPart.CounterPart_Type.CounterPartType_Code == "004")
                                            .Select(g => new DetailRekap()
                                            {
                                                CIFNumber = g.cif.CIF_Number,
                                                Nama = g.agents.CustName,
                                                Office_Code = office.OfficeCode,
                                                Tipe = tipegroup[4],
                                                Balance = DetailAgentHP.Where(x => x.CIFNumberTo == g.cif.CIF_Number).Sum(x => x.Mutation_Account) * -1
                                            })
                                            .ToList());
                            }
                        }
                    }
                    #endregion
                    #region HP TT
                    // The HP TT query reuses the same counterpart type code with account type 005,
                    // across all CIFs.
                    List<Account_Transaction> DetilHPTT = m_ACCTransRepository.GetAccTransByAccTypeCodeWithCurr("005", cptypehphp.CounterPartType_Code, curr_code);
                    if (DetilHPTT != null)
                    {
                        if (DetilHPTT.Count > 0)
                        {
                            List<string> datacif = new List<string>();
                            // Distinct destination CIFs of the HP TT transactions.
                            datacif = DetilHPTT.GroupBy(x => x.CIFNumberTo).Select(x => x.Key).ToList();
                            List<string> nullcif = DetilHPTT.Where(x => x.MS_AccountTo_Id == null || x.CIFNumberTo == "").GroupBy(x => x.CIFNumberTo).Select(x => x.Key).ToList();
                            if (datacif.Count > 0)
                            {
                                if (nullcif != null)
                                {
                                    if (nullcif.Count > 0)
                                    {
                                        foreach (var numbernull in nullcif)
                                        {
                                            var dataresult = datacif.FirstOrDefault(s => s == numbernull);
                                            if (dataresult != "")
                                                datacif.Add(numbernull);
                                        }
                                    }
                                }
                            }
                            else
                            {
                                datacif = nullcif;
                            }
                            // In this section both agents (004) and customers (003) are named;
                            // office and user counterparts produce no rows.
                            var hasilcif = m_CIFRegisterRepository.GetCIFRegByCIFNumbers(datacif);
                            List<long> cpid = hasilcif.GroupBy(x => x.Counter_Part_Id).Select(g => g.Key).ToList();
                            var cptype = m_CounterPartRepository.GetCounterPartsByCPID(cpid);
                            var hasilcptype = cptype.GroupBy(x => x.CounterPart_Type.CounterPartType_Code).Select(g => g.Key).ToList();
                            IList<CustAgent> agents = null;
                            IList<Cust> custs = null;
                            if (hasilcptype.Contains("004"))
                            {
                                List<long> tempcp = cptype.Where(x => x.CounterPart_Type.CounterPartType_Code == "004").Select(x => x.Id).ToList();
                                List<long> tempccif = hasilcif.Where(x => tempcp.Contains(x.Counter_Part_Id)).Select(x => (long)x.Ref_Id).ToList();
                                agents = m_CustAgentRepository.GetCustAgentAllListByListCustId(tempccif);
                            }
                            if (hasilcptype.Contains("003"))
                            {
                                List<long> tempcp = cptype.Where(x => x.CounterPart_Type.CounterPartType_Code == "003").Select(x => x.Id).ToList();
                                List<long> tempccif = hasilcif.Where(x => tempcp.Contains(x.Counter_Part_Id)).Select(x => (long)x.Ref_Id).ToList();
                                custs = m_CustRepository.GetCustAllListByListCustId(tempccif);
                            }
                            if (custs != null)
                            {
                                // Customer rows are labelled with index 5 and negate the summed
                                // mutations, like the agent rows of the Agent section.
                                ListDetailRekap.AddRange(hasilcif.Join(custs, cif => cif.Ref_Id, cst => (long?)cst.CustId, (cif, cst) => new
                                {
                                    cif = cif,
                                    custs = cst
                                }).Where(g => g.cif.CounterPart.CounterPart_Type.CounterPartType_Code == "003")
                                            .Select(g => new DetailRekap()
                                            {
                                                CIFNumber = g.cif.CIF_Number,
                                                Nama = g.custs.CustName,
                                                Office_Code = office.OfficeCode,
                                                Tipe = tipegroup[5],
                                                Balance = DetilHPTT.Where(x => x.CIFNumberTo == g.cif.CIF_Number).Sum(x => x.Mutation_Account) * -1
                                            })
                                            .ToList());
                            }
                            if (agents != null)
                            {
                                // Agent rows are also labelled with index 5 and use the same
                                // negated DetilHPTT sum.
                                ListDetailRekap.AddRange(hasilcif.Join(agents, cif => cif.Ref_Id, agt => (long?)agt.CustAgentId, (cif, agt) => new
                                {
                                    cif = cif,
                                    agents = agt
                                }).Where(g => g.cif.CounterPart.CounterPart_Type.CounterPartType_Code == "004")
                                            .Select(g => new DetailRekap()
                                            {
                                                CIFNumber = g.cif.CIF_Number,
                                                Nama = g.agents.CustName,
                                                Office_Code = office.OfficeCode,
                                                Tipe = tipegroup[5],
                                                Balance = DetilHPTT.Where(x => x.CIFNumberTo == g.cif.CIF_Number).Sum(x => x.Mutation_Account) * -1
                                            })
                                            .ToList());
                            }
                        }
                    }
                    #endregion
                }

                // ListDetailRekap is created at the start and never set to null, so only the Count
                // check decides whether filtering runs.
                if (ListDetailRekap != null)
                {
                    if (ListDetailRekap.Count > 0)
                    {
                        // Rows whose balance nets to zero are dropped. For example, a CIF with
                        // mutations of +100 and -100 in one section leaves no row. Rows of other
                        // sections for the same CIF are kept if they are non-zero.
                        ListDetailRekap = ListDetailRekap.Where(x => x.Balance != 0).ToList();
                    }
                }
            }
            // The result holds the rows in section order: stock, H/P EKS, H/P HO, then the
            // head-office Ranger, Agent and HP TT rows.
            return ListDetailRekap;
        }
    }
}
