/*
 * Records currency trades as paired account transaction rows, and offers simple lookups and
 * updates over those rows. Each Trans_ method books one transaction number from the book service
 * under the given trxcode, then opens a unit of work from the ACCMT factory. For every pairing in
 * the two input lists it writes two mirrored rows, one on the From account and one on the To
 * account, and the two rows share a fresh GUID in Trans_Index. All rows written by one call carry
 * the same AccTrans_No and RefTrans_Code, and one Commit at the end writes them together.
 * Dependencies arrive through constructor injection, and named registrations tell the two
 * unit-of-work factories apart.
 */
using Unity;
using Dalrilin.BLL;
using Dalrilin.CommBus.ACCMT.BLL.Interface;
using Dalrilin.CommBus.ACCMT.DAL.Interface;
using Dalrilin.CommBus.ACCMT.DomainModel;
using Dalrilin.CommBus.KYC.DAL.Interface;
using Dalrilin.CommBus.KYC.DomainModel;
using Dalrilin.DAL.Interface.Repositories.Organization;
using Dalrilin.DAL.Interface.Repositories.UserManagement;
using Dalrilin.DAL.Interface.UnitOfWork;
using Dalrilin.DomainModel;
using Dalrilin.Valas.DAL.Interface.InternationalTrans;
using System;
using System.Collections.Generic;
using System.Configuration;

namespace Dalrilin.CommBus.ACCMT.BLL
{
    #region << AccountTransactionService >>
    public partial class AccountTransactionService : PagingService, IAccountTransService
    {
       
        #region << Ctor - Initialize >>

        /// <summary>
        /// The codes are held as strings, which keeps their leading zeros; as integers, "016" would
        /// become 16.
        /// </summary>
        private List<string> DaftarKodeBN = new List<string>() { "016", "005", "006", "018", "001", "002", "004", "013", "017" };
        private List<string> DaftarKodeHP = new List<string>() { "005", "006", "018", "017" };
        private List<string> DaftarKodeHPEKS = new List<string>() { "018", "017" };
        private List<string> DaftarKodeBNOTW = new List<string>() { "013", "001", "002", "017", "004", "005", "006" };
        private List<string> DaftarKodeHPCabBalance = new List<string>() { "005", "006" };
        private List<string> DaftarKodeBNHOBalance = new List<string>() { "016", "018", "005", "006", "016", "018", "005", "006" };
        /// <summary>
        /// Filled once in the constructor from the application's configuration file.
        /// </summary>
        private string connectionString;

        /// <summary>
        /// Every Create, Update and lookup in this class goes through this repository.
        /// </summary>
        IAccountTransactionRepository m_ACCTransRepository;
        /// <summary>
        /// The ACCMT unit-of-work factory. Each write method creates its own unit per call and
        /// commits it once at the end.
        /// </summary>
        IUnitOfWorkFactory m_unitOfWorkFactory;

        /// <summary>
        /// Supplies the Book_AccTrans_No whose AccTrans_No is stamped on every row that a Trans_
        /// call writes.
        /// </summary>
        IBookAccTransNoService m_BookAccTransService;
        IMasterAccountRepository m_MasterAccRepository;
        ISubAccountTypeRepository m_SubAccTypeRepository;

        IAccountTypeRepository m_AccountTypeTypeRepository;
        ICIFRegisterRepository m_CIFRegisterRepository;
        ICounterPartRepository m_CounterPartRepository;
        ICounterPartTypeRepository m_CounterPartTypeRepository;

        IRefOfficeRepository m_RefOfficeRepository;
        IRefUserRepository m_RefUserRepository;
        ICustRepository m_CustRepository;
        ICustAgentRepository m_CustAgentRepository;
        ITrx_RemitanceExecution_Repository m_TrxRemitanceExecRepository;
        ITrx_RemitanceD_Repository m_TrxRemitanceDRepository;
        /// <summary>
        /// Unity resolves every parameter. Both factory parameters share the type
        /// IUnitOfWorkFactory, so the Dependency names pick which registration each one receives.
        /// The parameters are then copied into the fields.
        /// </summary>
        public AccountTransactionService(IAccountTransactionRepository AccTransRepository
            , [Dependency("ACCMTContextUoW")] IUnitOfWorkFactory unitOfWorkFactory
            , [Dependency("ValasContextUoW")] IUnitOfWorkFactory unitOfWorkFactoryValas
            , IBookAccTransNoService _BookAccTransNoService
            , IMasterAccountRepository MSAccRepository
            , ISubAccountTypeRepository _SubAccTypeRepository
            , IAccountTypeRepository _AccountTypeTypeRepository
            , ICIFRegisterRepository _CIFRegisterRepository
            , ICounterPartTypeRepository _CounterPartTypeRepository
            , IRefOfficeRepository _RefOfficeRepository
            , ICounterPartRepository _CounterPartRepository
            , IRefUserRepository _RefUserRepository
            , ICustRepository _CustRepository
            , ICustAgentRepository _CustAgentRepository
            , ITrx_RemitanceExecution_Repository _TrxRemitanceExecRepository
            , ITrx_RemitanceD_Repository _TrxRemitanceDRepository)
        {
            // ConfigurationManager returns null for a missing entry, so reading ConnectionString
            // then throws NullReferenceException and the service cannot be constructed.
            connectionString = ConfigurationManager.ConnectionStrings["DxGridApiConnString"].ConnectionString;

            m_ACCTransRepository = AccTransRepository;
            m_unitOfWorkFactory = unitOfWorkFactory;
            m_BookAccTransService = _BookAccTransNoService;
            m_MasterAccRepository = MSAccRepository;
            m_SubAccTypeRepository = _SubAccTypeRepository;
            m_AccountTypeTypeRepository = _AccountTypeTypeRepository;
            m_CIFRegisterRepository = _CIFRegisterRepository;
            m_CounterPartTypeRepository = _CounterPartTypeRepository;
            m_RefOfficeRepository = _RefOfficeRepository;
            m_CounterPartRepository = _CounterPartRepository;
            m_RefUserRepository = _RefUserRepository;
            m_CustRepository = _CustRepository;
            m_CustAgentRepository = _CustAgentRepository;
            m_TrxRemitanceExecRepository = _TrxRemitanceExecRepository;
            m_TrxRemitanceDRepository = _TrxRemitanceDRepository;
        }
        #endregion

        /// <summary>
        /// Hands the id straight to the repository. No unit of work is opened for this read.
        /// </summary>
        public Account_Transaction GetAccTransaction(long id)
        {
            var acc = m_ACCTransRepository.FindById(id);
            return acc;
        }

        /// <summary>
        /// Update is called between Create and Commit of a fresh ACCMT unit of work, the same
        /// bracket the Trans_ methods put around their Create calls.
        /// </summary>
        public void UpdateAcc(Account_Transaction data)
        {
            var unitOfWork = m_unitOfWorkFactory.Create();
            m_ACCTransRepository.Update(data);
            unitOfWork.Commit();
        }

        /// <summary>
        /// A list is returned because one booked number covers several rows. A Trans_ call with two
        /// AccHP pairings and one AccBN pairing writes 2×2 + 1×2 = 6 rows under the same
        /// RefTrans_Code and AccTrans_No.
        /// </summary>
        public IList<Account_Transaction> GetAccTransactionByNumber(string _RefTransCode, int _AccTransNo)
        {
            return m_ACCTransRepository.GetAccTransactionsByNumber(_RefTransCode, _AccTransNo);
        }

        /// <summary>
        /// Filters on RefTrans_Code alone. The Trans_ methods set it to trxcode on every row, so
        /// rows from separate calls that used the same trxcode share this value.
        /// </summary>
        public IList<Account_Transaction> GetAccTransactionByRefTransCode(string _RefTransCode)
        {
            return m_ACCTransRepository.GetAccTransactionsByRefTransCode(_RefTransCode);
        }

        /// <summary>
        /// Writes two rows for each pairing, first for AccHP and then for AccBN, inside one unit of
        /// work. AccBA and both lists must be non-null, and each item needs non-null
        /// Account_Currency_From and Account_Currency_To, or a NullReferenceException is thrown.
        /// When both lists are empty, a number is still booked and an empty commit still runs.
        /// </summary>
        public void Trans_WeSellBankNotes(List<Pairing_Master_Account> AccHP, List<Pairing_Master_Account> AccBN, Pairing_Master_Account AccBA, Pairing_Master_Account AccHPIDR, string namaoffice, string namacust, string trxcode, string kodeOffice)
        {
            // This GUID is passed with trxcode to the book service when the transaction number is
            // booked.
            Guid guid = Guid.NewGuid();

            // The number is booked before the unit of work is created. It is not one of the rows
            // created below.
            Book_AccTrans_No _Book = m_BookAccTransService.CreateNewBookTransNo(trxcode, guid);
            var unitOfWork = m_unitOfWorkFactory.Create();

            string Desc = string.Format(Common_Acc_Trans.WeSellHPIDR_Desc, namaoffice, namacust);
            // A null AccNo_From is not equal to "", so it takes the account-number branch, where
            // string.Format renders the null as empty text.
            if (AccBA.AccNo_From != "")
            {
                Desc = string.Format(Common_Acc_Trans.WeSellBAAcc_Desc, namaoffice, namacust, AccBA.AccNo_From);
            }
            else
            {
                Desc = string.Format(Common_Acc_Trans.WeSellBA_Desc, namaoffice, namacust);
            }

            foreach (var item in AccHP)
            {
                // Each pairing gets its own description built from the From account's
                // Currency_Code, and both of its legs carry that same text.
                Desc = string.Format(Common_Acc_Trans.WeSellHP_Desc, item.Account_Currency_From.Currency_Code, namaoffice, namacust);
                // Both legs of this pairing store T01 as Trans_Index, which is what ties the
                // debit-side and credit-side rows together.
                Guid T01 = Guid.NewGuid();
                // The From leg: MS_Account is the From account, and MS_AccountTo_Id and
                // CIFNumberTo point at the To account. In this method, rows for AccHP pairings set
                // neither Status nor DtmUpd.
                Account_Transaction DBA = new Account_Transaction()
                {
                    AccTrans_No = _Book.AccTrans_No,
                    DtmCrt = DateTime.Now,
                    MS_Account = item.Account_Currency_From,
                    RefTrans_Code = trxcode,
                    Mutation_Account = item.Mutation_Account_From,
                    Description = Desc,
                    OfficeCode = kodeOffice,
                    Trans_TypeCode = "002",
                    MS_AccountTo_Id = item.Account_Currency_To.Id,

                    CIFNumberFrom = item.Account_Currency_From.CIFNumber,
                    CIFNumberTo = item.Account_Currency_To.CIFNumber,
                    Trans_Index = T01.ToString(),
                    RefOfficeCode = kodeOffice
                };
                m_ACCTransRepository.Create(DBA);
                // The mirror leg swaps every From/To pair: MS_Account, Mutation_Account,
                // MS_AccountTo_Id and both CIF numbers. Each row therefore names the other leg's
                // account.
                Account_Transaction DHP = new Account_Transaction()
                {
                    AccTrans_No = _Book.AccTrans_No,
                    DtmCrt = DateTime.Now,
                    MS_Account = item.Account_Currency_To,
                    RefTrans_Code = trxcode,
                    Mutation_Account = item.Mutation_Account_To,
                    Description = Desc,
                    OfficeCode = kodeOffice,
                    Trans_TypeCode = "002",
                    MS_AccountTo_Id = item.Account_Currency_From.Id,
                    CIFNumberFrom = item.Account_Currency_To.CIFNumber,
                    CIFNumberTo = item.Account_Currency_From.CIFNumber,
                    Trans_Index = T01.ToString(),
                    RefOfficeCode = kodeOffice
                };
                m_ACCTransRepository.Create(DHP);
            }

            foreach (var item in AccBN)
            {
                // The description is rebuilt for each pairing, so an AccBN item never reuses the
                // last AccHP description.
                Desc = string.Format(Common_Acc_Trans.WESellBN_Desc, item.Account_Currency_From.Currency_Code, namaoffice, namacust);

                // A new GUID per pairing keeps each AccBN pair's Trans_Index apart from every
                // other pair written in the same call.
                Guid id = Guid.NewGuid();
                // The From leg of an AccBN pairing gets Status 2 and the To leg gets Status 3, the
                // reverse of the buy methods. Unlike the AccHP rows above, these rows also set
                // DtmUpd.
                Account_Transaction DBN = new Account_Transaction()
                {
                    AccTrans_No = _Book.AccTrans_No,
                    DtmCrt = DateTime.Now,
                    DtmUpd = DateTime.Now,
                    MS_Account = item.Account_Currency_From,
                    RefTrans_Code = trxcode,
                    Mutation_Account = item.Mutation_Account_From,
                    Description = Desc,
                    Status = 2,
                    OfficeCode = kodeOffice,
                    Trans_TypeCode = "002",
                    MS_AccountTo_Id = item.Account_Currency_To.Id,

                    CIFNumberFrom = item.Account_Currency_From.CIFNumber,
                    CIFNumberTo = item.Account_Currency_To.CIFNumber,
                    Trans_Index = id.ToString(),
                    RefOfficeCode = kodeOffice
                };
                m_ACCTransRepository.Create(DBN);
                // The mirror of DBN, with the account, mutation account and CIF numbers swapped
                // and Status 3.
                Account_Transaction DBNO = new Account_Transaction()
                {
                    AccTrans_No = _Book.AccTrans_No,
                    DtmCrt = DateTime.Now,
                    DtmUpd = DateTime.Now,
                    MS_Account = item.Account_Currency_To,
                    RefTrans_Code = trxcode,
                    Mutation_Account = item.Mutation_Account_To,
                    Description = Desc,
                    Status = 3,
                    OfficeCode = kodeOffice,
                    Trans_TypeCode = "002",
                    MS_AccountTo_Id = item.Account_Currency_From.Id,

                    CIFNumberFrom = item.Account_Currency_To.CIFNumber,
                    CIFNumberTo = item.Account_Currency_From.CIFNumber,
                    Trans_Index = id.ToString(),
                    RefOfficeCode = kodeOffice
                };
                m_ACCTransRepository.Create(DBNO);
            }
            // A single Commit covers every row created above. If a format call or Create throws
            // first, Commit is not reached.
            unitOfWork.Commit();
        }


        /// <summary>
        /// Follows the same structure as Trans_WeSellBankNotes, with these differences:
        /// Trans_TypeCode is "001", every row sets DtmUpd and CompanyName, and the AccBN Status
        /// values are reversed (From leg 3, To leg 2). The parameter preconditions are the same.
        /// </summary>
        public void Trans_WeBuyBankNotes(List<Pairing_Master_Account> AccHP, List<Pairing_Master_Account> AccBN, Pairing_Master_Account AccBA, Pairing_Master_Account AccHPIDR, string namaoffice, string namacust, string trxcode, string kodeOffice)
        {
            // Reassigned for each pairing before that pairing's rows are built, so one item's
            // company never carries over to another.
            string company = "";
            Guid guid = Guid.NewGuid();

            Book_AccTrans_No _Book = m_BookAccTransService.CreateNewBookTransNo(trxcode, guid);
            var unitOfWork = m_unitOfWorkFactory.Create();

            string Desc = string.Format(Common_Acc_Trans.WeBuyHPIDR_Desc, namaoffice, namacust);
            // As in the sell method, a null AccNo_From counts as present and lands in the
            // account-number format.
            if (AccBA.AccNo_From != "")
            {
                Desc = string.Format(Common_Acc_Trans.WeBuyBAAcc_Desc, namaoffice, namacust, AccBA.AccNo_From);
            }
            else
            {
                Desc = string.Format(Common_Acc_Trans.WeBuyBA_Desc, namaoffice, namacust);
            }

            foreach (var item in AccHP)
            {
                Desc = string.Format(Common_Acc_Trans.WeBuyHP_Desc, item.Account_Currency_From.Currency_Code, namaoffice, namacust);
                Guid T01 = Guid.NewGuid();

                // An empty companyName is replaced with the fixed default. A null companyName is
                // kept as null, because null is not equal to "".
                company = item.companyName == "" ? "CONTOSO" : item.companyName;
                // The remaining fields are assigned after the initializer. The row is complete
                // before Create is called, so this has the same effect as putting them in the
                // initializer.
                Account_Transaction DBA = new Account_Transaction()
                {
                    AccTrans_No = _Book.AccTrans_No,
                    MS_Account = item.Account_Currency_From,
                    RefTrans_Code = trxcode,
                    Mutation_Account = item.Mutation_Account_From,
                    Description = Desc,
                    OfficeCode = kodeOffice
                };
                DBA.DtmCrt = DateTime.Now;
                DBA.DtmUpd = DateTime.Now;
                DBA.Trans_TypeCode = "001";
                DBA.MS_AccountTo_Id = item.Account_Currency_To.Id;
                DBA.CIFNumberFrom = item.Account_Currency_From.CIFNumber;
                DBA.CIFNumberTo = item.Account_Currency_To.CIFNumber;
                DBA.Trans_Index = T01.ToString();
                DBA.CompanyName = company;
                DBA.RefOfficeCode = kodeOffice;

                m_ACCTransRepository.Create(DBA);
                // The mirror leg of DBA, with From and To swapped in MS_Account, Mutation_Account,
                // MS_AccountTo_Id and the CIF numbers. It shares the same T01 and company.
                Account_Transaction DBD = new Account_Transaction()
                {
                    AccTrans_No = _Book.AccTrans_No,
                    MS_Account = item.Account_Currency_To,
                    RefTrans_Code = trxcode,
                    Mutation_Account = item.Mutation_Account_To,
                    Description = Desc,
                    OfficeCode = kodeOffice
                };
                DBD.DtmCrt = DateTime.Now;
                DBD.DtmUpd = DateTime.Now;
                DBD.Trans_TypeCode = "001";
                DBD.MS_AccountTo_Id = item.Account_Currency_From.Id;
                DBD.CIFNumberFrom = item.Account_Currency_To.CIFNumber;
                DBD.CIFNumberTo = item.Account_Currency_From.CIFNumber;
                DBD.Trans_Index = T01.ToString();
                DBD.CompanyName = company;
                DBD.RefOfficeCode = kodeOffice;

                m_ACCTransRepository.Create(DBD);
            }

            foreach (var item in AccBN)
            {
                // As in the AccHP loop, the description comes from this pairing's From currency
                // code.
                Desc = string.Format(Common_Acc_Trans.WEBuyBN_Desc, item.Account_Currency_From.Currency_Code, namaoffice, namacust);

                Guid id = Guid.NewGuid();
                company = (item.companyName == "" ? "CONTOSO" : item.companyName);
                // Here the From leg of an AccBN pairing gets Status 3 and its mirror gets Status
                // 2, the opposite of Trans_WeSellBankNotes.
                Account_Transaction DBN = new Account_Transaction()
                {
                    AccTrans_No = _Book.AccTrans_No,
                    MS_Account = item.Account_Currency_From,
                    RefTrans_Code = trxcode,
                    Mutation_Account = item.Mutation_Account_From,
                    Description = Desc,
                    Status = 3,
                    OfficeCode = kodeOffice
                };
                DBN.DtmCrt = DateTime.Now;
                DBN.DtmUpd = DateTime.Now;
                DBN.Trans_TypeCode = "001";
                DBN.MS_AccountTo_Id = item.Account_Currency_To.Id;
                DBN.CIFNumberFrom = item.Account_Currency_From.CIFNumber;
                DBN.CIFNumberTo = item.Account_Currency_To.CIFNumber;
                DBN.Trans_Index = id.ToString();
                DBN.CompanyName = company;
                DBN.RefOfficeCode = kodeOffice;

                m_ACCTransRepository.Create(DBN);

                // The mirror leg, linked to DBN by the same id in Trans_Index.
                Account_Transaction DBND = new Account_Transaction()
                {
                    AccTrans_No = _Book.AccTrans_No,
                    MS_Account = item.Account_Currency_To,
                    RefTrans_Code = trxcode,
                    Mutation_Account = item.Mutation_Account_To,
                    Description = Desc,
                    Status = 2,
                    OfficeCode = kodeOffice
                };
                DBND.DtmCrt = DateTime.Now;
                DBND.DtmUpd = DateTime.Now;
                DBND.Trans_TypeCode = "001";
                DBND.MS_AccountTo_Id = item.Account_Currency_From.Id;
                DBND.CIFNumberFrom = item.Account_Currency_To.CIFNumber;
                DBND.CIFNumberTo = item.Account_Currency_From.CIFNumber;
                DBND.Trans_Index = id.ToString();
                DBND.CompanyName = company;
                DBND.RefOfficeCode = kodeOffice;
                m_ACCTransRepository.Create(DBND);
            }
            // One commit for all legs of all pairings written in this call.
            unitOfWork.Commit();
        }

        /// <summary>
        /// Writes the same rows as Trans_WeBuyBankNotes, with the same type code, company fallback
        /// and Status values, but every field is set in the initializers. DtmCrt and DtmUpd are
        /// never assigned here, so these rows keep whatever defaults Account_Transaction gives
        /// those properties.
        /// </summary>
        public void Trans_WeBuyBankNotesAgent(List<Pairing_Master_Account> AccHP, List<Pairing_Master_Account> AccBN, Pairing_Master_Account AccBA, Pairing_Master_Account AccHPIDR, string namaoffice, string namacust, string trxcode, string kodeOffice)
        {
            string company = "";
            Guid guid = Guid.NewGuid();

            // As in the other Trans_ methods, the number is booked before the unit of work exists
            // and is shared by every row below.
            Book_AccTrans_No _Book = m_BookAccTransService.CreateNewBookTransNo(trxcode, guid);
            var unitOfWork = m_unitOfWorkFactory.Create();

            string Desc = string.Format(Common_Acc_Trans.WeBuyHPIDR_Desc, namaoffice, namacust);
            if (AccBA.AccNo_From != "")
            {
                Desc = string.Format(Common_Acc_Trans.WeBuyBAAcc_Desc, namaoffice, namacust, AccBA.AccNo_From);
            }
            else
            {
                Desc = string.Format(Common_Acc_Trans.WeBuyBA_Desc, namaoffice, namacust);
            }

            foreach (var item in AccHP)
            {
                Desc = string.Format(Common_Acc_Trans.WeBuyHP_Desc, item.Account_Currency_From.Currency_Code, namaoffice, namacust);
                Guid T01 = Guid.NewGuid();

                // The same fallback as in Trans_WeBuyBankNotes: only an empty string is replaced,
                // and null passes through.
                company = item.companyName == "" ? "CONTOSO" : item.companyName;
                Account_Transaction DBA = new Account_Transaction()
                {
                    AccTrans_No = _Book.AccTrans_No,
                    MS_Account = item.Account_Currency_From,
                    RefTrans_Code = trxcode,
                    Mutation_Account = item.Mutation_Account_From,
                    Description = Desc,
                    OfficeCode = kodeOffice,
                    Trans_TypeCode = "001",
                    MS_AccountTo_Id = item.Account_Currency_To.Id,
                    CIFNumberFrom = item.Account_Currency_From.CIFNumber,
                    CIFNumberTo = item.Account_Currency_To.CIFNumber,
                    Trans_Index = T01.ToString(),
                    CompanyName = company,
                    RefOfficeCode = kodeOffice
                };

                m_ACCTransRepository.Create(DBA);
                // Mirrors DBA, swapping accounts and CIF numbers and sharing T01.
                Account_Transaction DBD = new Account_Transaction()
                {
                    AccTrans_No = _Book.AccTrans_No,
                    MS_Account = item.Account_Currency_To,
                    RefTrans_Code = trxcode,
                    Mutation_Account = item.Mutation_Account_To,
                    Description = Desc,
                    OfficeCode = kodeOffice,
                    Trans_TypeCode = "001",
                    MS_AccountTo_Id = item.Account_Currency_From.Id,
                    CIFNumberFrom = item.Account_Currency_To.CIFNumber,
                    CIFNumberTo = item.Account_Currency_From.CIFNumber,
                    Trans_Index = T01.ToString(),
                    CompanyName = company,
                    RefOfficeCode = kodeOffice
                };

                m_ACCTransRepository.Create(DBD);
            }

            foreach (var item in AccBN)
            {
                Desc = string.Format(Common_Acc_Trans.WEBuyBN_Desc, item.Account_Currency_From.Currency_Code, namaoffice, namacust);

                Guid id = Guid.NewGuid();
                // Recomputed for each AccBN pairing from that item's companyName.
                company = (item.companyName == "" ? "CONTOSO" : item.companyName);
                // From leg with Status 3, matching the non-agent buy method.
                Account_Transaction DBN = new Account_Transaction()
                {
                    AccTrans_No = _Book.AccTrans_No,
                    MS_Account = item.Account_Currency_From,
                    RefTrans_Code = trxcode,
                    Mutation_Account = item.Mutation_Account_From,
                    Description = Desc,
                    Status = 3,
                    OfficeCode = kodeOffice,
                    Trans_TypeCode = "001",
                    MS_AccountTo_Id = item.Account_Currency_To.Id,
                    CIFNumberFrom = item.Account_Currency_From.CIFNumber,
                    CIFNumberTo = item.Account_Currency_To.CIFNumber,
                    Trans_Index = id.ToString(),
                    CompanyName = company,
                    RefOfficeCode = kodeOffice
                };

                m_ACCTransRepository.Create(DBN);

                // Mirror leg with Status 2, linked through id.
                Account_Transaction DBND = new Account_Transaction()
                {
                    AccTrans_No = _Book.AccTrans_No,
                    MS_Account = item.Account_Currency_To,
                    RefTrans_Code = trxcode,
                    Mutation_Account = item.Mutation_Account_To,
                    Description = Desc,
                    Status = 2,
                    OfficeCode = kodeOffice,
                    Trans_TypeCode = "001",
                    MS_AccountTo_Id = item.Account_Currency_From.Id,
                    CIFNumberFrom = item.Account_Currency_To.CIFNumber,
                    CIFNumberTo = item.Account_Currency_From.CIFNumber,
                    Trans_Index = id.ToString(),
                    CompanyName = company,
                    RefOfficeCode = kodeOffice
                };

                m_ACCTransRepository.Create(DBND);
            }
            // Commits every agent-booked row at once. An exception earlier in the method leaves
            // Commit unreached.
            unitOfWork.Commit();
        }
    }
    #endregion
}
