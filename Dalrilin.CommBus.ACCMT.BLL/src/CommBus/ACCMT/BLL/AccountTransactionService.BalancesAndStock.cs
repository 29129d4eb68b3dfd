/*
 * Turns office stock transaction rows into per-currency balance figures for offices. The two
 * head-office methods read rows through repositories and, for each non-IDR currency, take one cash
 * figure for the head office's counterparty code from its first status 1, 3 and 4 rows.
 * GetHutangPiutangHOCab_QP adds a per-branch HP net of two transaction sets to that figure;
 * GetBankNoteOffice repeats the figure for every office. Both then drop rows with nothing to
 * report. The two stock methods read rows from a stored procedure through the Get_SP_ helpers and
 * add the first status 1 and status 4 rows per currency for one code.
 */
using Dalrilin.BLL;
using Dalrilin.CommBus.ACCMT.BLL.Interface;
using Dalrilin.CommBus.ACCMT.DAL.Interface;
using Dalrilin.CommBus.ACCMT.DomainModel;
using Dalrilin.DomainModel.Organization;
using System.Collections.Generic;
using System.Linq;
using System.Data.SqlClient;
using System.Data;

namespace Dalrilin.CommBus.ACCMT.BLL
{
    public partial class AccountTransactionService : PagingService, IAccountTransService
    {
        /// <summary>
        /// Returns one row per matched branch office per non-IDR currency in reff_curr. Each row
        /// carries the head office's cash figure for that currency and an HP net computed against
        /// that branch's CIF number. Rows where both HP and CASH are zero are removed before
        /// returning.
        /// </summary>
        public List<HutangPiutangAllOffice> GetHutangPiutangHOCab_QP(RefOffice HOOffice, List<string> reff_curr, IList<RefOffice> DaftarAllOffice)
        {
            List<HutangPiutangAllOffice> DaftarHutangPiutang = new List<HutangPiutangAllOffice>();
            decimal balance_cash;

            // The head office's CIF entry is found by its RefOfficeId and the Id of counterparty
            // type "001". OfficeCIF.Id and OfficeCIF.CounterPart are read without checks, so both
            // lookups must return an entry.
            Counter_Part_Type OfficeCPType = m_CounterPartTypeRepository.GetCounterPartTypeByCode("001");
            CIF_Register OfficeCIF = m_CIFRegisterRepository.GetCIFRegWithRefNCPType(HOOffice.RefOfficeId, OfficeCPType.Id);
            // Holds every CIF register entry with counterparty type code "002". It is the left
            // side of the join with DaftarAllOffice below.
            IList<CIF_Register> GetCIFCabang = m_CIFRegisterRepository.GetCIFRegWithCPTypeCodeAllList("002");//cabang

            IList<MyOfficeTransStock> TransStokHPBhsAsing = null;
            IList<MyOfficeTransStock> TransStokBN = null;

            // Both transaction queries below are scoped to this one-element list holding only the
            // head office CIF Id.
            List<long> CIFs = new List<long>();
            CIFs.Add(OfficeCIF.Id);

            //get eksternal H/P cabang Hutang Piutang Bhs Asing
            TransStokHPBhsAsing = m_ACCTransRepository.GetHutangPiutangHOCabang_HP_QP(CIFs, "003", DaftarKodeHPCabBalance);

            //get H/P cabang Bank Note
            TransStokBN = m_ACCTransRepository.GetHutangPiutangHOCabang_BN_QP(CIFs, "001", DaftarKodeBNHOBalance);

            List<MyOfficeTransStock> HUTANGKEHO = new List<MyOfficeTransStock>();

            //get semua trans stk
            IList<MyOfficeTransStock> TransSTKAll = m_ACCTransRepository.GetOfficeTransStock_QP();

            balance_cash = 0;

            // reff_curr must be non-null, or the foreach throws. Each currency adds its rows to
            // the same result list, so N matched branches and M foreign currencies give up to N×M
            // rows before filtering.
            foreach (string CurrCode in reff_curr)
            {
                // IDR is never processed. If the HP query returned null, no currency produces
                // rows.
                if (TransStokHPBhsAsing != null && CurrCode != "IDR")
                {
                    // Keeps the HP rows sent from the head office CIF number in this currency. The
                    // HP formula below matches them to a branch through CIFNumberTo.
                    HUTANGKEHO = TransStokHPBhsAsing.Where(x => x.CIFNumberFrom == OfficeCIF.CIF_Number && x.Currency_Code == CurrCode).ToList();

                    #region balance_cash

                    // Only the first matching row of each status counts, and a status with no row
                    // adds 0 through DefaultIfEmpty(0). Example: a status 1 row of 100, no status
                    // 3 row and a status 4 row of -20 give 80.
                    balance_cash = TransSTKAll.Where(x => x.Currency_Code == CurrCode
                                                                            && x.Status == 1
                                                                            && x.CP_Code == OfficeCIF.CounterPart.CP_Code)
                                        .Select(x => x.Mutation_Account).DefaultIfEmpty(0).FirstOrDefault()
                                        + TransSTKAll.Where(x => x.Currency_Code == CurrCode
                                                                            && x.Status == 3
                                                                            && x.CP_Code == OfficeCIF.CounterPart.CP_Code)
                                        .Select(x => x.Mutation_Account).DefaultIfEmpty(0).FirstOrDefault()
                                        + TransSTKAll.Where(x => x.Currency_Code == CurrCode
                                                                            && x.Status == 4
                                                                            && x.CP_Code == OfficeCIF.CounterPart.CP_Code)
                                        .Select(x => x.Mutation_Account).DefaultIfEmpty(0).FirstOrDefault();
                    #endregion

                    if (HUTANGKEHO != null)
                    {
                        //get eksternal H/P cabang Bank Note
                        List<MyOfficeTransStock> listBNHO = TransStokBN.Where(x =>
                        (
                               x.Status == 1
                            || x.Status == 4
                            || x.Status == 2
                            || x.Status == 3
                        )
                        && x.Currency_Code == CurrCode
                        ).ToList();

                        // Grouping by Counter_Part_Id and taking each key gives the distinct
                        // counterparty Ids of the branch CIF entries.
                        List<long> CIFIds = GetCIFCabang.GroupBy(x => x.Counter_Part_Id).Select(g => g.Key).ToList();
                        IList<Counter_Part> CPCabIds = m_CounterPartRepository.GetCounterPartsByCPID(CIFIds);

                        if (DaftarAllOffice != null)
                        {
                            // Branch CIF entries are paired with offices where Ref_Id equals
                            // RefOfficeId, then kept only when their counterparty type code is
                            // "001" or "002". HP works out to the HP sum sent to the branch minus
                            // the bank note sum from the branch. Example: bank notes of 50 and HP
                            // of 200 give (50 + 200 × -1) × -1 = 150. An empty sum counts as 0.
                            DaftarHutangPiutang.AddRange(
                                 GetCIFCabang
                                .Join(DaftarAllOffice
                                   , cif => cif.Ref_Id
                                   , offices => offices.RefOfficeId
                                   , (cif, offices) => new { cif, offices })
                                .Where(g => g.cif.CounterPart.CounterPart_Type.CounterPartType_Code == "001"
                                              || g.cif.CounterPart.CounterPart_Type.CounterPartType_Code == "002")
                                .Select(g => new HutangPiutangAllOffice
                                {
                                    CIFNumber = g.cif.CIF_Number,
                                    Office_Code = g.offices.OfficeCode,
                                    Currency_Code = CurrCode,
                                    CASH = balance_cash,
                                    HP = (listBNHO.Where(x => x.CIFNumberFrom == g.cif.CIF_Number)
                                                   .Sum(x => x.Mutation_Account)
                                         + HUTANGKEHO.Where(x => x.CIFNumberTo == g.cif.CIF_Number)
                                                   .Sum(x => x.Mutation_Account) * -1) * -1
                                }).ToList());
                        }
                    }
                }
            }

            if (DaftarHutangPiutang != null)
            {
                if (DaftarHutangPiutang.Count > 0)
                {
                    // A row survives when either figure is non-zero, so a branch with zero HP
                    // still appears if the head office cash for that currency is non-zero.
                    DaftarHutangPiutang = DaftarHutangPiutang.Where(x => x.HP != 0 || x.CASH != 0).ToList();
                }
            }

            return DaftarHutangPiutang;
        }

        /// <summary>
        /// Returns one row per office per non-IDR currency, holding only Office_Code, Currency_Code
        /// and CASH. CASH is the head office's cash figure for that currency, worked out the same
        /// way as in GetHutangPiutangHOCab_QP. This method makes no HP query or branch join.
        /// </summary>
        public List<HutangPiutangAllOffice> GetBankNoteOffice(RefOffice HOOffice, List<string> reff_curr, IList<RefOffice> DaftarAllOffice)
        {
            List<HutangPiutangAllOffice> DaftarHutangPiutang = new List<HutangPiutangAllOffice>();
            decimal balance_cash;

            Counter_Part_Type OfficeCPType = m_CounterPartTypeRepository.GetCounterPartTypeByCode("001");
            CIF_Register OfficeCIF = m_CIFRegisterRepository.GetCIFRegWithRefNCPType(HOOffice.RefOfficeId, OfficeCPType.Id);

            //get semua trans stk
            IList<MyOfficeTransStock> TransSTKAll = m_ACCTransRepository.GetOfficeTransStock_QP();

            balance_cash = 0;

            foreach (string CurrCode in reff_curr)
            {
                if (CurrCode != "IDR")
                {
                    #region balance_cash TRX Cabang Balance Eksternal

                    // The sum uses the first row of each of statuses 1, 3 and 4 for the head
                    // office's CP_Code. A missing status adds 0.
                    balance_cash = TransSTKAll.Where(x => x.Currency_Code == CurrCode
                                                                            && x.Status == 1
                                                                            && x.CP_Code == OfficeCIF.CounterPart.CP_Code)
                                                .Select(x => x.Mutation_Account).DefaultIfEmpty(0).FirstOrDefault()
                                + TransSTKAll.Where(x => x.Currency_Code == CurrCode
                                                                            && x.Status == 3
                                                                            && x.CP_Code == OfficeCIF.CounterPart.CP_Code)
                                                .Select(x => x.Mutation_Account).DefaultIfEmpty(0).FirstOrDefault()
                                + TransSTKAll.Where(x => x.Currency_Code == CurrCode
                                                                            && x.Status == 4
                                                                            && x.CP_Code == OfficeCIF.CounterPart.CP_Code)
                                                .Select(x => x.Mutation_Account).DefaultIfEmpty(0).FirstOrDefault();
                    #endregion

                    // Every office in the list gets the same CASH value for the currency, whatever
                    // its own code is.
                    if (DaftarAllOffice != null)
                    {
                        DaftarHutangPiutang.AddRange(
                             DaftarAllOffice.Select(offices => new HutangPiutangAllOffice
                             {
                                 Office_Code = offices.OfficeCode,
                                 Currency_Code = CurrCode,
                                 CASH = balance_cash
                             }).ToList());
                    }
                }
            }

            if (DaftarHutangPiutang != null)
            {
                if (DaftarHutangPiutang.Count > 0)
                {
                    // CASH is identical within a currency, so the filter keeps or drops all of
                    // that currency's rows together.
                    DaftarHutangPiutang = DaftarHutangPiutang.Where(x => x.CASH != 0).ToList();
                }
            }

            return DaftarHutangPiutang;
        }

        /// <summary>
        /// Returns one stock row per entry in Currencies, in that order, including rows whose CASH
        /// is 0. Rows come from Get_SP_OfficeTransStock and are matched where CP_Code equals
        /// OfficeCode.
        /// </summary>
        public List<StockOffice_ByStatement> GetStock_WithNoWillIn(List<string> Currencies, string OfficeCode)
        {
            decimal account_balance = 0;
            List<StockOffice_ByStatement> DaftarStockOffice = new List<StockOffice_ByStatement>();
            IList<MyOfficeTransStock> TransSTKAll = Get_SP_OfficeTransStock();
            foreach (string currcode in Currencies)
            {
                StockOffice_ByStatement stock = new StockOffice_ByStatement();
                stock.Curr_Code = currcode;
                stock.Office_Code = OfficeCode;
                if (TransSTKAll != null)
                {
                    // Unlike the head-office cash figure, status 3 is excluded here. Example: a
                    // first status 1 row of 500 and no status 4 row give 500.
                    account_balance = TransSTKAll.Where(x => x.Currency_Code == currcode
                                                                            && x.Status == 1
                                                                            && x.CP_Code == OfficeCode)
                                               .Select(x => x.Mutation_Account).DefaultIfEmpty(0).FirstOrDefault()
                                + TransSTKAll.Where(x => x.Currency_Code == currcode
                                                                            && x.Status == 4
                                                                            && x.CP_Code == OfficeCode)
                                               .Select(x => x.Mutation_Account).DefaultIfEmpty(0).FirstOrDefault();
                }
                stock.CASH = account_balance;
                DaftarStockOffice.Add(stock);
            }

            return DaftarStockOffice;
        }

        /// <summary>
        /// Works like GetStock_WithNoWillIn, except its rows come from the date-taking procedure,
        /// with Date passed through unchanged.
        /// </summary>
        public List<StockOffice_ByStatement> GetStock_WithNoWillIn_withDT(List<string> Currencies, string OfficeCode, string Date)
        {
            decimal account_balance = 0;
            List<StockOffice_ByStatement> DaftarStockOffice = new List<StockOffice_ByStatement>();
            IList<MyOfficeTransStock> TransSTKAll = Get_SP_OfficeTransStock_withdt(Date);

            //get STOCK
            foreach (string currcode in Currencies)
            {
                StockOffice_ByStatement stock = new StockOffice_ByStatement();
                stock.Curr_Code = currcode;
                stock.Office_Code = OfficeCode;
                if (TransSTKAll != null)
                {
                    account_balance = TransSTKAll.Where(x => x.Currency_Code == currcode
                                                                            && x.Status == 1
                                                                            && x.CP_Code == OfficeCode)
                                               .Select(x => x.Mutation_Account).DefaultIfEmpty(0).FirstOrDefault()
                                + TransSTKAll.Where(x => x.Currency_Code == currcode
                                                                            && x.Status == 4
                                                                            && x.CP_Code == OfficeCode)
                                               .Select(x => x.Mutation_Account).DefaultIfEmpty(0).FirstOrDefault();
                }
                stock.CASH = account_balance;
                DaftarStockOffice.Add(stock);
            }

            return DaftarStockOffice;
        }

        /// <summary>
        /// Runs the stored procedure as a text command with fixed UserName and UserOfficeCode
        /// literals. Each result row becomes an entity with only Mutation_Account, Status,
        /// Currency_Code and CP_Code set; the other members keep their defaults.
        /// </summary>
        public IList<MyOfficeTransStock> Get_SP_OfficeTransStock()
        {
            IList<MyOfficeTransStock> ListMyOfficeTransStocks = new List<MyOfficeTransStock>();

            string SqlSelect = @"exec SP_GetRekapNoWillInBN @UserName ='test', @UserOfficeCode ='officetest' ";

            // The using block disposes the connection once reading ends, and the reader goes with
            // it. The method returns an empty list, not null, when the procedure yields no rows.
            using (SqlConnection objSqlConnection = new SqlConnection(connectionString))
            {
                SqlCommand objSqlCommand = new SqlCommand(SqlSelect, objSqlConnection);
                objSqlCommand.CommandType = CommandType.Text;
                objSqlConnection.Open();
                SqlDataReader objSqlDataReader = objSqlCommand.ExecuteReader();
                while (objSqlDataReader.Read())
                {
                    MyOfficeTransStock objEntity = new MyOfficeTransStock();
                    // Convert.ToDecimal and Convert.ToInt32 throw InvalidCastException on a DBNull
                    // column, so a null Mutation_account or Status aborts the whole read.
                    objEntity.Mutation_Account = System.Convert.ToDecimal(objSqlDataReader["Mutation_account"]);
                    objEntity.Status = System.Convert.ToInt32(objSqlDataReader["Status"]);
                    objEntity.Currency_Code = objSqlDataReader["Currency_Code"].ToString();
                    objEntity.CP_Code = objSqlDataReader["CP_Code"].ToString();
                    ListMyOfficeTransStocks.Add(objEntity);
                }
            }
            return ListMyOfficeTransStocks;
        }

        public IList<MyOfficeTransStock> Get_SP_OfficeTransStock_withdt(string dt)
        {
            IList<MyOfficeTransStock> ListMyOfficeTransStocks = new List<MyOfficeTransStock>();

            // The procedure's @dt argument is bound to the command parameter @dt added below, so
            // the date string is not spliced into the SQL text.
            string SqlSelect = @"exec SP_GetRekapNoWillInBN_withDT @dt = @dt, @UserName ='test', @UserOfficeCode ='officetest' ";

            using (SqlConnection objSqlConnection = new SqlConnection(connectionString))
            {
                SqlCommand objSqlCommand = new SqlCommand(SqlSelect, objSqlConnection);
                objSqlCommand.CommandType = CommandType.Text;
                // A null dt is sent as an empty string, and AddWithValue binds the value as a
                // string parameter, leaving any date parsing to the procedure.
                objSqlCommand.Parameters.AddWithValue("@dt", dt ?? string.Empty);
                objSqlConnection.Open();
                SqlDataReader objSqlDataReader = objSqlCommand.ExecuteReader();
                while (objSqlDataReader.Read())
                {
                    MyOfficeTransStock objEntity = new MyOfficeTransStock();
                    objEntity.Mutation_Account = System.Convert.ToDecimal(objSqlDataReader["Mutation_account"]);
                    objEntity.Status = System.Convert.ToInt32(objSqlDataReader["Status"]);
                    objEntity.Currency_Code = objSqlDataReader["Currency_Code"].ToString();
                    objEntity.CP_Code = objSqlDataReader["CP_Code"].ToString();
                    ListMyOfficeTransStocks.Add(objEntity);
                }
            }
            return ListMyOfficeTransStocks;
        }
    }
}
