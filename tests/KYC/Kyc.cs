using System;
using System.Linq;
using Dalrilin.CommBus.ACCMT.DAL;
using Dalrilin.CommBus.KYC.BLL;
using Dalrilin.CommBus.KYC.BLL.Interface;
using Dalrilin.CommBus.KYC.DAL;
using Dalrilin.DAL.UnitOfWork;
using Dalrilin.Exception;
using Xunit;

namespace Dalrilin.Tests.KYC
{
    /// <summary>
    /// The KYC services of one request, joined as UnityConfigurator joins them: every repository
    /// and the "KYCContextUoW" unit of work on one KYCContext (the stand-in's KYC database).
    /// CustService and LogActivityUsersService also take the ACCMT CIF register and counterpart
    /// type repositories, here on an ACCMTContext, and the office (AM) repository, which the jobs
    /// tested here don't touch, so it gets null.
    /// </summary>
    public sealed class Kyc : IDisposable
    {
        public readonly KYCContext Context;
        private readonly ACCMTContext accmt;
        private readonly EFUnitOfWorkFactory unitOfWork;

        public Kyc()
        {
            TestDatabase.Use();
            Context = new KYCContext();
            accmt = new ACCMTContext();
            unitOfWork = new EFUnitOfWorkFactory(Context);
        }

        public ICustService Cust => new CustService(new CustRepository(Context), new RefCustLevelRepository(Context),
            null, new CIFRegisterRepository(accmt), new CounterPartTypeRepository(accmt), new CustLogRepository(Context), unitOfWork);
        public ICustEmpService CustEmp => new CustEmpService(new CustEmpRepository(Context), unitOfWork, Cust);
        public ICustBankAccService CustBankAcc => new CustBankAccService(new CustBankAccRepository(Context), unitOfWork);
        public ICustViewLogService CustViewLog => new CustViewLogService(new CustViewLogRepository(Context), unitOfWork);
        public ICustDTTOTService CustDTTOT => new CustDTTOTService(new CustDTTOTRepository(Context), unitOfWork);
        public ILogActivityUsersService LogActivityUsers => new LogActivityUsersService(new LogActivityUsersRepository(Context),
            new RefCustLevelRepository(Context), null, new CIFRegisterRepository(accmt), new CounterPartTypeRepository(accmt), unitOfWork);
        public IRefCustLevelService RefCustLevel => new RefCustLevelService(new RefCustLevelRepository(Context), unitOfWork);
        public ICustAgentService CustAgent => new CustAgentService(new CustAgentRepository(Context), new RefCustLevelRepository(Context), unitOfWork);
        public ICustAgentEmployeeService CustAgentEmployee => new CustAgentEmployeeService(new CustAgentEmployeeRepository(Context), unitOfWork, CustAgent);
        public ICustAgentBankAccService CustAgentBankAcc => new CustAgentBankAccService(new CustAgentBankAccRepository(Context), unitOfWork);

        /// <summary>A value no earlier test of the run has used (the database lives for the run).</summary>
        public static string NewId()
        {
            return Guid.NewGuid().ToString("N").Substring(0, 16);
        }

        /// <summary>The message of the business validation the action is refused with.</summary>
        public static string Refusal(Action action)
        {
            var refused = Assert.Throws<ModelValidationCustomException>(action);
            return refused.ValidationErrors.Single().ErrorMessage;
        }

        public void Dispose()
        {
            Context.Dispose();
            accmt.Dispose();
        }
    }
}
