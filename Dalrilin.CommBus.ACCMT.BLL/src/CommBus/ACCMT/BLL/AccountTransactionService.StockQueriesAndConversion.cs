/*
 * Stock and balance queries and ledger postings for AccountTransactionService.
 * SP_GetRekapTransTypeNoLocking and GetDetailValasDiCabang open their own SqlConnection on
 * connectionString, run a stored procedure and map each row into a small model.
 * GetStock_WithWillIn and GetAllBalanceByMSAccIdWithDate_QP shape rows from m_ACCTransRepository.
 * RemitanceExcFromStock and Trans_ConvertCurrency_Agent first take a book number from
 * m_BookAccTransService, then create a unit of work, write Account_Transaction rows through the
 * repository and call Commit last.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Dalrilin.BLL;
using Dalrilin.CommBus.ACCMT.BLL.Interface;
using Dalrilin.CommBus.ACCMT.DAL.Interface;
using Dalrilin.CommBus.ACCMT.DomainModel;
using Dalrilin.CommBus.KYC.DAL.Interface;
using Dalrilin.CommBus.KYC.DomainModel;
using Dalrilin.DAL.Interface;
using Dalrilin.DAL.Interface.UnitOfWork;
using Dalrilin.DomainModel.Organization;
using Dalrilin.Valas.DAL.Interface;
using Dalrilin.Valas.DomainModel;
using Dalrilin.Valas.DomainModel.InternationalTrans;

using System.Data.SqlClient;
using System.Data;

namespace Dalrilin.CommBus.ACCMT.BLL
{
    public partial class AccountTransactionService : PagingService, IAccountTransService
    {
        /// <summary>
        /// Binds cifregid and acc_type, with a null acc_type sent as DBNull, and turns each result
        /// row into one MyOfficeTransStockRekap. Column C1 becomes Mutation_Account and C3 becomes
        /// TransType_Code. If the procedure returns no rows, the result is an empty list.
        /// </summary>
        public IList<MyOfficeTransStockRekap> SP_GetRekapTransTypeNoLocking(long cifregid, string acc_type)
        {
            IList<MyOfficeTransStockRekap> ret = new List<MyOfficeTransStockRekap>();
            // The user name and office code are literals in the query text, so @cifregid and
            // @acc_type are the only bound parameters.
            string query = "exec SP_GetRekapTransTypeNoLocking @cifregid=@cifregid,@acc_type=@acc_type, @UserName ='test', @UserOfficeCode ='officetest' ";

            using (SqlConnection connection = new SqlConnection(this.connectionString))
            {
                SqlCommand command = new SqlCommand(query, connection);
                command.CommandType = CommandType.Text;
                command.Parameters.AddWithValue("@cifregid", cifregid);
                command.Parameters.AddWithValue("@acc_type", (object)acc_type ?? DBNull.Value);
                connection.Open();
                SqlDataReader reader = command.ExecuteReader();
                while (reader.Read())
                {
                    MyOfficeTransStockRekap stock = new MyOfficeTransStockRekap();
                    // Convert.ToDecimal and Convert.ToInt32 throw InvalidCastException if the
                    // column holds DBNull.
                    stock.Mutation_Account = Convert.ToDecimal(reader["C1"]);
                    stock.Status = Convert.ToInt32(reader["Status"]);
                    stock.Currency_Code = reader["Currency_Code"].ToString();
                    // Cif_Reg_Id is turned into a string and then parsed, so a value that is not
                    // numeric throws FormatException.
                    stock.CifRegId = Convert.ToInt64(reader["Cif_Reg_Id"].ToString());
                    stock.TransType_Code = reader["C3"].ToString();
                    ret.Add(stock);
                }
            }
            return ret;
        }

        /// <summary>
        /// Returns one entry per requested currency, in the order given, so a duplicate currency
        /// gives a duplicate entry. dt is only passed to the repository query.
        /// </summary>
        public List<StockOffice_ByStatement> GetStock_WithWillIn(List<string> Currencies, string OfficeCode, DateTime dt)
        {
            List<StockOffice_ByStatement> modelcoll = new List<StockOffice_ByStatement>();
            var stock = m_ACCTransRepository.GetOfficeTransStockByOfficeDT_QP(OfficeCode, dt);
            List<long> MutLevelIds = new List<long>();
            decimal qty = 0;

            StockOffice_ByStatement mod = null;

            foreach (string currcode in Currencies)
            {
                mod = new StockOffice_ByStatement();
                mod.Curr_Code = currcode;
                mod.Office_Code = OfficeCode;
                if (stock != null)
                {
                     // CASH is the sum of the first Mutation_Account for statuses 1, 3 and 4 whose
                     // currency matches and whose CP_Code equals the office. DefaultIfEmpty makes
                     // a missing status count as 0. Example: USD rows with status 1 at 100 and
                     // status 3 at -20, and no status 4 row, give 100 + -20 + 0 = 80.
                     qty = (stock.Where(x => x.Currency_Code == currcode && x.Status == 1 && x.CP_Code == OfficeCode).Select(x => x.Mutation_Account).DefaultIfEmpty().FirstOrDefault()
                                                + stock.Where(x => x.Currency_Code == currcode && x.Status == 3 && x.CP_Code == OfficeCode).Select(x => x.Mutation_Account).DefaultIfEmpty().FirstOrDefault()
                                                + stock.Where(x => x.Currency_Code == currcode && x.Status == 4 && x.CP_Code == OfficeCode).Select(x => x.Mutation_Account).DefaultIfEmpty().FirstOrDefault());
                }
                
                mod.CASH = qty;
                modelcoll.Add(mod);
            }
            return modelcoll;
        }

        /// <summary>
        /// Sends the date string and office code, with nulls passed as DBNull. Each row becomes a
        /// VALAS_CABANG built from CP_Code, Currency_Code and TOTAL. The final ToList returns a new
        /// list holding the same items.
        /// </summary>
        private List<VALAS_CABANG> GetDetailValasDiCabang(string date,string officeCode)
        {
            Dictionary<string, string> ret = new Dictionary<string, string>();

            List<Dictionary<string, string>> retList = new List<Dictionary<string, string>>();
            List<VALAS_CABANG> valasCabang = new List<VALAS_CABANG>();

            string query = "exec SP_MEGAGetRinciaHPRc @filterDate =@filterDate,@office= @office ";

            using (SqlConnection connection = new SqlConnection(this.connectionString))
            {
                string val = "";
                long? user_id = 0;
                SqlCommand command = new SqlCommand(query, connection);
                command.CommandType = System.Data.CommandType.Text;
                command.Parameters.AddWithValue("@filterDate", (object)date ?? DBNull.Value);
                command.Parameters.AddWithValue("@office", (object)officeCode ?? DBNull.Value);
                connection.Open();
                SqlDataReader reader = command.ExecuteReader();

                while (reader.Read())
                {
                    VALAS_CABANG valas = new VALAS_CABANG();

                    valas.CpCode = reader["CP_Code"].ToString();
                    valas.CurrCode = reader["Currency_Code"].ToString();
                    valas.Qty = Convert.ToDecimal(reader["TOTAL"]);

                    valasCabang.Add(valas);
                }
            }
            return valasCabang.ToList();
        }

        public IList<CustAgentBalance> GetAllBalanceByMSAccIdWithDate_QP(List<string> AccType_Code, string CP_Type_Code, DateTime dt)
        {
            // Only rows whose balance is exactly zero are dropped, so negative balances are kept.
            return m_ACCTransRepository.GetAllBalanceByMSAccIdWithDate_QP(AccType_Code, CP_Type_Code, dt).Where(x => x.Mutation_Account != 0).ToList();
        }

        /// <summary>
        /// Posts an IDR remittance pair under trxcode. When isUpdate is true, it first writes
        /// reversal rows that cancel the latest posting for that code, then the new pair.
        /// </summary>
        public void RemitanceExcFromStock(Pairing_Master_Account ACCHPTTHO, Pairing_Master_Account ACCHPTTCustPartner, Pairing_Master_Account ACCHPFee, string trxcode, string custname, string partnername, string kodeoffice, string tipetrx, bool isUpdate, decimal TotalIDR)
        {
            Guid guid = Guid.NewGuid();
            Book_AccTrans_No book = m_BookAccTransService.CreateNewBookTransNo(trxcode, guid);
            IUnitOfWork UOF = m_unitOfWorkFactory.Create();
            if (isUpdate)
            {
                var accmut = m_ACCTransRepository.GetAccTransactionsByTranCode(trxcode);
                // Rows whose description contains "VOID" are skipped, so earlier reversals are
                // never taken as the latest posting. Example: postings 10 (original), 11 (its
                // void) and 12 (repost) give lasttransno 12, and only rows numbered 12 are
                // reversed.
                var lasttransno = accmut.Where(x => !x.Description.Contains("VOID")).OrderByDescending(x => x.AccTrans_No).Select(x => x.AccTrans_No).FirstOrDefault();
                accmut = accmut.Where(x => x.AccTrans_No == lasttransno && !x.Description.Contains("VOID")).ToList();
                foreach (var item in accmut)
                {
                    Guid kk = Guid.NewGuid();
                    Account_Transaction update = new Account_Transaction();
                    update.MS_Account = item.MS_Account;
                    update.MS_Account_Id = item.MS_Account_Id;
                    // Each reversal copies the original row with its amount negated, so 500
                    // becomes -500 and the pair nets to zero.
                    update.Mutation_Account = item.Mutation_Account * -1;
                    update.OfficeCode = item.OfficeCode;
                    update.RefTrans_Code = item.RefTrans_Code;
                    update.Status = item.Status;
                    update.SubAccType_Id = item.SubAccType_Id;
                    update.Trans_TypeCode = item.Trans_TypeCode;
                    // Reversal rows carry the first book number. Each one gets its own new
                    // Trans_Index, while the new pair below shares one.
                    update.AccTrans_No = book.AccTrans_No;
                    update.MS_AccountTo_Id = item.MS_AccountTo_Id;
                    update.CIFNumberFrom = item.CIFNumberFrom;
                    update.CIFNumberTo = item.CIFNumberTo;
                    update.Trans_Index = kk.ToString();
                    update.Description = "[VOID FOR UPDATE] " + item.Description;
                    m_ACCTransRepository.Create(update);
                }
            }
            if (isUpdate)
                book = m_BookAccTransService.CreateNewBookTransNo(trxcode, guid);
            Account_Transaction transaction = new Account_Transaction();
            Account_Transaction transaction2 = new Account_Transaction();
            // tipetrx is lower-cased and compared with "sell". Any other value takes the buy
            // format. The description is filled with the customer name, the source currency code,
            // Mutation_Account_To and TotalIDR.
            string description = tipetrx.ToLower() == "sell" ? string.Format(Common_Acc_Trans.Remitance_NewOrderSellHPIDR_Desc, custname, ACCHPTTHO.Account_Currency_From.Currency_Code, ACCHPTTHO.Mutation_Account_To, TotalIDR) : string.Format(Common_Acc_Trans.Remitance_NewOrderBuyHPIDR_Desc, custname, ACCHPTTHO.Account_Currency_From.Currency_Code, ACCHPTTHO.Mutation_Account_To, TotalIDR);

            // The source leg resolves an IDR master account from the source account's Cif_Reg,
            // passing custname. The target leg uses the target account's Cif_Reg with an empty
            // name and 2 instead of 1 as the fifth argument.
            var masteracc = GetMasterAccount(ACCHPTTHO.Account_Currency_From.Cif_Reg, "IDR", "003", "000", 1, custname);
            var masteracc2rev = GetMasterAccount(ACCHPTTHO.Account_Currency_To.Cif_Reg, "IDR", "003", "000", 2, "");
            // Both legs share idx as Trans_Index, and each names the other through MS_AccountTo_Id
            // and the CIF numbers, which links the pair.
            Guid idx = Guid.NewGuid();

            transaction.MS_Account = masteracc;
            transaction.MS_Account_Id = masteracc.Id;
            transaction.OfficeCode = kodeoffice;
            transaction.AccTrans_No = book.AccTrans_No;
            transaction.RefTrans_Code = trxcode;
            transaction.Description = description;
            transaction.MS_AccountTo_Id = masteracc2rev.Id;
            transaction.CIFNumberFrom = masteracc.CIFNumber;
            transaction.CIFNumberTo = masteracc2rev.CIFNumber;
            transaction.Trans_Index = idx.ToString();

            // Sell debits the source master account and credits the target, with type "037". Other
            // values flip both signs and use "035". Example: a sell with TotalIDR 1,500,000 writes
            // -1,500,000 here and +1,500,000 on the second leg, netting to zero.
            if (tipetrx.ToLower() == "sell")
            {
                transaction.Mutation_Account = TotalIDR * -1;
                transaction.Trans_TypeCode = "037";
            }
            else
            {
                transaction.Mutation_Account = TotalIDR;
                transaction.Trans_TypeCode = "035";
            }

            m_ACCTransRepository.Create(transaction);

            transaction2.MS_Account = masteracc2rev;
            transaction2.MS_Account_Id = masteracc2rev.Id;
            transaction2.OfficeCode = kodeoffice;
            transaction2.AccTrans_No = book.AccTrans_No;
            transaction2.RefTrans_Code = trxcode;
            transaction2.Description = description;
            transaction2.MS_AccountTo_Id = masteracc.Id;
            transaction2.CIFNumberFrom = masteracc2rev.CIFNumber;
            transaction2.CIFNumberTo = masteracc.CIFNumber;
            transaction2.Trans_Index = idx.ToString();

            if (tipetrx.ToLower() == "sell")
            {
                transaction2.Mutation_Account = TotalIDR;
                transaction2.Trans_TypeCode = "037";
            }
            else
            {
                transaction2.Mutation_Account = TotalIDR * -1;
                transaction2.Trans_TypeCode = "035";
            }
            m_ACCTransRepository.Create(transaction2);
           
            // Commit runs once, after every reversal row and both legs are created. An exception
            // before this line means Commit is not reached.
            UOF.Commit();
        }

        /// <summary>
        /// Writes one entry for a currency conversion under a new book number for data.TRX_NO. It
        /// moves Mutation_Account_From on the source currency account and points to the target
        /// account and CIF. No matching row on the target account is written here.
        /// </summary>
        public void Trans_ConvertCurrency_Agent(Pairing_Master_Account ACCHP, Trx_CurrencyConversion data, string agentname, string kodeoffice)
        {
            Guid ID = Guid.NewGuid();
            Book_AccTrans_No book = m_BookAccTransService.CreateNewBookTransNo(data.TRX_NO, ID);
            IUnitOfWork UOF = m_unitOfWorkFactory.Create();
            // The description is built as, for example, "AGENT - CONVERSI BALANCE MATA UANG USD KE
            // IDR", using the currency codes from data.
            string description = agentname + " - CONVERSI BALANCE MATA UANG " + data.CURR_FROM + " KE " + data.CURR_TO;

            Guid idx = Guid.NewGuid();
            Account_Transaction transaction = new Account_Transaction()
            {
                AccTrans_No = book.AccTrans_No,
                MS_Account = ACCHP.Account_Currency_From,
                RefTrans_Code = data.TRX_NO,
                Mutation_Account = ACCHP.Mutation_Account_From,
                Description = description,
                OfficeCode = kodeoffice,

                Trans_TypeCode = "064",
                MS_AccountTo_Id = ACCHP.Account_Currency_To.Id,
                CIFNumberFrom = ACCHP.Account_Currency_From.CIFNumber,
                CIFNumberTo = ACCHP.Account_Currency_To.CIFNumber,
                Trans_Index = idx.ToString()
            };
            m_ACCTransRepository.Create(transaction);

            UOF.Commit();
        }

        /// <summary>
        /// Row shape read by GetDetailValasDiCabang: the counterpart code, the currency code and
        /// the TOTAL quantity from the procedure.
        /// </summary>
        public class VALAS_CABANG
        {

            public string CpCode { get; set; }
            public string CurrCode { get; set; }
            public decimal Qty { get; set; }
        }
    }
}
