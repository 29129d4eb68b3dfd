using System;
using System.Threading;
using Dalrilin.CommBus.ACCMT.BLL;
using Dalrilin.CommBus.ACCMT.BLL.Interface;
using Dalrilin.CommBus.ACCMT.DAL;
using Dalrilin.CommBus.ACCMT.DAL.Repositories;
using Dalrilin.CommBus.ACCMT.DomainModel;
using Dalrilin.CommBus.KYC.DAL;
using Dalrilin.DAL.DBContext;
using Dalrilin.DAL.Repositories.Organization;
using Dalrilin.DAL.Repositories.UserManagement;
using Dalrilin.DAL.UnitOfWork;
using Dalrilin.Valas.DAL.DBContext;
using Dalrilin.Valas.DAL.InternationalTrans;

namespace Dalrilin.Tests.ACCMT
{
    /// <summary>
    /// The ACCMT services of one request, joined as UnityConfigurator joins them: every ACCMT
    /// repository and the "ACCMTContextUoW" unit of work on one ACCMTContext, the office and user
    /// repositories on an AMContext, the customer and agent ones on a KYCContext, the remittance
    /// ones and "ValasContextUoW" on a ValasContext. ACCMTMigrateConfig
    /// seeds nothing, so the account and counterpart types the services look up by code are
    /// created through the services once per run.
    /// </summary>
    public sealed class Accmt : IDisposable
    {
        public readonly ACCMTContext Context;
        private readonly AMContext am;
        private readonly KYCContext kyc;
        private readonly ValasContext valas;
        private readonly EFUnitOfWorkFactory unitOfWork;
        private static int ranges;
        private static readonly Lazy<bool> types = new Lazy<bool>(CreateTypes);

        public Accmt()
        {
            TestDatabase.Use();
            Context = new ACCMTContext();
            am = new AMContext();
            kyc = new KYCContext();
            valas = new ValasContext();
            unitOfWork = new EFUnitOfWorkFactory(Context);
        }

        public IAccountTypeService AccountType => new AccountTypeService(new AccountTypeRepository(Context), unitOfWork);
        public ISubAccountTypeService SubAccountType => new SubAccountTypeService(new SubAccountTypeRepository(Context), unitOfWork);
        public ICounterPartTypeService CounterPartType => new CounterPartTypeService(new CounterPartTypeRepository(Context), unitOfWork);
        public ICounterPartService CounterPart => new CounterPartService(new CounterPartRepository(Context), unitOfWork);
        public ICIFRegisterService CIFRegister => new CIFRegisterService(new CIFRegisterRepository(Context),
            new CounterPartRepository(Context), new CounterPartTypeRepository(Context), unitOfWork);
        public IMasterAccountService MasterAccount => new MasterAccountService(new MasterAccountRepository(Context), unitOfWork,
            new CIFRegisterRepository(Context), new SubAccountTypeRepository(Context), new AccountTypeRepository(Context));
        public IBookAccTransNoService BookTransNo => new BookTransNoService(new Book_Acc_Trans_NoRepository(Context), unitOfWork);
        public IEODRekapValasService EODRekapValas => new EODRekapValasService(new EODRekapValasRepository(Context), unitOfWork);
        public IOfficeBNStockInitService OfficeBNStockInit => new OfficeBNStockInitService(new OfficeBNStockInitRepository(Context), unitOfWork,
            new RefOfficeRepository(am), new CIFRegisterRepository(Context), new CounterPartRepository(Context));
        public IOfficeAssetInitService OfficeAssetInit => new OfficeAssetInitService(new OfficeAssetInitRepository(Context), unitOfWork,
            new RefOfficeRepository(am), new CIFRegisterRepository(Context), new CounterPartRepository(Context));

        public IAccountTransService AccountTrans => new AccountTransactionService(new AccountTransactionRepository(Context), unitOfWork, new EFUnitOfWorkFactory(valas),
            BookTransNo, new MasterAccountRepository(Context), new SubAccountTypeRepository(Context), new AccountTypeRepository(Context),
            new CIFRegisterRepository(Context), new CounterPartTypeRepository(Context), new RefOfficeRepository(am),
            new CounterPartRepository(Context), new RefUserRepository(am), new CustRepository(kyc), new CustAgentRepository(kyc),
            new Trx_RemitanceExecution_Repository(valas), new Trx_RemitanceD_Repository(valas));

        /// <summary>The account types 001, 003, 004 and counterpart types 001 (HO), 002 (office), 003 (customer), 006 (carrier user).</summary>
        public static void Types()
        {
            var created = types.Value;
        }

        private static bool CreateTypes()
        {
            using (var accmt = new Accmt())
            {
                accmt.AccountType.CreateAccType(new Account_Type { AccType_Code = Code_ACC_Type.BankNotes_AccType_Code, Name = "Bank Notes", IsActive = true });
                accmt.AccountType.CreateAccType(new Account_Type { AccType_Code = Code_ACC_Type.HutangPiutang_AccType_Code, Name = "Hutang Piutang", IsActive = true });
                accmt.AccountType.CreateAccType(new Account_Type { AccType_Code = Code_ACC_Type.BankAccounts_AccType_Code, Name = "Bank Accounts", IsActive = true });
                accmt.CounterPartType.CreateCounterPartType(new Counter_Part_Type { CounterPartType_Code = Status_CP_Type.HO, CP_Type_Name = "HO" });
                accmt.CounterPartType.CreateCounterPartType(new Counter_Part_Type { CounterPartType_Code = Status_CP_Type.Office, CP_Type_Name = "Office" });
                accmt.CounterPartType.CreateCounterPartType(new Counter_Part_Type { CounterPartType_Code = Status_CP_Type.Customer, CP_Type_Name = "Customer" });
                accmt.CounterPartType.CreateCounterPartType(new Counter_Part_Type { CounterPartType_Code = Status_CP_Type.UserCarrier, CP_Type_Name = "Carrier" });
            }
            return true;
        }

        /// <summary>
        /// A new counterpart of the type, with a short code (it stands for an office code too) and a
        /// CIF number range of 1000 that no other counterpart of the run overlaps (a manual one
        /// holds only its first number).
        /// </summary>
        public Counter_Part NewCounterPart(string typeCode, bool manual = false)
        {
            Types();
            int n = Interlocked.Increment(ref ranges);
            long start = 1000000 + n * 1000;
            var counterPart = new Counter_Part
            {
                CP_Code = "CP" + n, CP_Name = "Counterpart " + n, IsManual = manual,
                CP_CIF_ID_Start = start, CP_CIF_ID_End = start + 999,
                Counter_Part_TypeId = CounterPartType.GetCounterPartTypeByCode(typeCode).Id
            };
            CounterPart.CreateCounterPart(counterPart);
            return counterPart;
        }

        /// <summary>A CIF register of a new counterpart of the type.</summary>
        public CIF_Register NewCif(string typeCode, string name, long? refId = null)
        {
            var counterPart = NewCounterPart(typeCode);
            var cif = new CIF_Register { Name = name, Counter_Part_Id = counterPart.Id, Ref_Id = refId };
            CIFRegister.CreateCIFReg(cif, "", "");
            return cif;
        }

        public void Dispose()
        {
            Context.Dispose();
            am.Dispose();
            kyc.Dispose();
            valas.Dispose();
        }
    }
}
