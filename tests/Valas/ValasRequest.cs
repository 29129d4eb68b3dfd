/*
 * Wires the Valas services for a test the way one request would get them, over three contexts
 * opened in the constructor and released together in Dispose. Each service property builds a new
 * service and new repositories on every read, so instances differ between reads but all share
 * Context and the one uow factory. Two static helpers serve tests: NewId draws a large random id,
 * and Refusal asserts that an action fails business validation and returns its messages.
 */
using System;
using System.Linq;
using Dalrilin.BLL.General;
using Dalrilin.CommBus.BLL;
using Dalrilin.CommBus.DAL;
using Dalrilin.DAL.DBContext;
using Dalrilin.DAL.Repositories.General;
using Dalrilin.DAL.UnitOfWork;
using Dalrilin.Exception;
using Dalrilin.Valas.BLL.CurrencyRate;
using Dalrilin.Valas.BLL.Interface.CurrencyRate;
using Dalrilin.Valas.BLL.Interface.InternationalTrans;
using Dalrilin.Valas.BLL.Interface.Underlying;
using Dalrilin.Valas.BLL.InternationalTrans;
using Dalrilin.Valas.BLL.Underlying;
using Dalrilin.Valas.DAL.CurrencyRate;
using Dalrilin.Valas.DAL.DBContext;
using Dalrilin.Valas.DAL.InternationalTrans;
using Dalrilin.Valas.DAL.Underlying;
using Xunit;

namespace Dalrilin.Tests.Valas
{
    /// <summary>
    /// The Valas rate, international and underlying services of one request, joined as
    /// UnityConfigurator joins them: every repository and the "ValasContextUoW" unit of work on one
    /// ValasContext; CurrRateService also takes the CommBus currency service and the AM general
    /// settings, each on its own context.
    /// </summary>
    public sealed class ValasRequest : IDisposable
    {
        /// <summary>
        /// The one context given to every Valas repository and to the uow factory, public so a test
        /// can read through the same context the services use.
        /// </summary>
        public readonly ValasContext Context;
        /// <summary>
        /// Used only by the RefCurrService inside CurrRate, which also gets its own unit-of-work
        /// factory on this context rather than uow.
        /// </summary>
        private readonly CommBusContext commBus;
        /// <summary>
        /// Used only by the GeneralSettingService inside CurrRate, again with its own factory on
        /// this context.
        /// </summary>
        private readonly AMContext am;
        /// <summary>
        /// A single factory instance shared by every Valas service, so all of them work through the
        /// same Context.
        /// </summary>
        private readonly EFUnitOfWorkFactory uow;

        public ValasRequest()
        {
            TestDatabase.Use();
            Context = new ValasContext();
            commBus = new CommBusContext();
            am = new AMContext();
            uow = new EFUnitOfWorkFactory(Context);
        }

        // Currency rates
        public IHistCurrRateUpdHService HistCurrRateUpdH => new HistCurrRateUpdHService(new HistCurrRateUpdHRepository(Context), uow);
        /// <summary>
        /// Reads the HistCurrRateUpdH property, so each read also builds a fresh history service,
        /// plus new CommBus and AM services whose factories are created per read.
        /// </summary>
        public ICurrRateService CurrRate => new CurrRateService(new CurrRateRepository(Context), uow, HistCurrRateUpdH,
            new RefCurrService(new RefCurrRepository(commBus), new EFUnitOfWorkFactory(commBus)),
            new GeneralSettingService(new GeneralSettingRepository(am), new EFUnitOfWorkFactory(am)));
        /// <summary>
        /// Like each property below, this allocates on every read; keep a local variable when one
        /// service instance must be reused within a test.
        /// </summary>
        public ITTUpdateRateService TTUpdateRate => new TTUpdateRateService(uow, new TTUpdateRateRepository(Context));
        /// <summary>
        /// Takes two repositories, so it reaches both the reference conditions and the per-rate
        /// bank note conditions through the one Context.
        /// </summary>
        public IRefBankNoteCondService RefBankNoteCond => new RefBankNoteCondService(new RefBankNoteCondRepository(Context), new CurrRateBankNoteCondRepository(Context), uow);
        public ICurrRateBankNoteCondService CurrRateBankNoteCond => new CurrRateBankNoteCondService(new CurrRateBankNoteCondRepository(Context), uow);
        public IHistCurrRateBankNoteCondService HistCurrRateBankNoteCond => new HistCurrRateBankNoteCondService(new HistCurrRateBankNoteCondRepository(Context), uow);
        public ICurrRateBoundaryService CurrRateBoundary => new CurrRateBoundaryService(new CurrRateBoundaryRepository(Context), uow);
        public ICurrRateCustLevelService CurrRateCustLevel => new CurrRateCustLevelService(new CurrRateCustLevelRepository(Context), uow);
        public IHistCurrRateCustLevelService HistCurrRateCustLevel => new HistCurrRateCustLevelService(new HistCurrRateCustLevelRepository(Context), uow);
        public ICurrRateOverseasFeeService OverseasFee => new CurrRateOverseasFeeService(new CurrRateOverseasFeeRepository(Context), uow);
        public IStockOpnameService StockOpname => new StockOpnameService(new StockOpnameRepository(Context), uow);
        public IStockOpnameRcService StockOpnameRc => new StockOpnameRcService(new StockOpnameRcRepository(Context), uow);

        // International
        public ITrx_International_TaskAssignmentService TaskAssignment => new Trx_International_TaskAssignmentService(uow,
            new Trx_International_TaskAssignmentRepository(Context), new Trx_CheckIn_Repository(Context),
            new Trx_International_TaskAssignment_CountryRepository(Context), new TaskAssignment_RouteRepository(Context));
        /// <summary>
        /// CheckIn and CheckInDetail each also get a task assignment repository on the same context
        /// as their own.
        /// </summary>
        public ITrx_CheckIn_Service CheckIn => new Trx_CheckInService(uow, new Trx_CheckIn_Repository(Context), new Trx_International_TaskAssignmentRepository(Context));
        public ITrx_CheckInDetail_Service CheckInDetail => new Trx_CheckInDService(uow, new Trx_CheckIn_D_Repository(Context), new Trx_International_TaskAssignmentRepository(Context));
        public ITrx_International_TransferService Transfer => new Trx_International_TransferService(uow,
            new Trx_International_Transfer_Repository(Context), new Trx_International_TaskAssignmentRepository(Context));
        /// <summary>
        /// Overseas combines four repositories, its header, detail, change-rate and BC tables, all
        /// on Context.
        /// </summary>
        public ITrx_OverseasService Overseas => new Trx_OverseasService(uow, new Trx_Overseas_Repository(Context),
            new Trx_OverseasD_Repository(Context), new Trx_Overseas_ChangeRate_Repository(Context), new Trx_Overseas_BC_Repository(Context));
        /// <summary>
        /// Shares repository types with Remitance, RemitanceExecution and Overseas; each read still
        /// builds its own repository instances.
        /// </summary>
        public ITrx_BC_ExecutionService BCExecution => new Trx_BC_ExecutionService(uow, new Trx_RemitanceExecution_Repository(Context),
            new Trx_Remitance_Repository(Context), new Trx_BC_Execution_Repository(Context), new Trx_Overseas_BC_Repository(Context));
        public ITrx_CurrencyConversionService CurrencyConversion => new Trx_CurrencyConversionService(uow, new Trx_CurrencyConversion_Repository(Context));
        public ITrx_FeeBarterService FeeBarter => new Trx_FeeBarterService(uow, new Trx_FeeBarter_Repository(Context));
        public ITrx_RcAmountRealService AmountReal => new Trx_RcAmountRealService(uow, new Trx_RcAmountReal_Repository(Context));
        public ITrx_StockDService StockD => new Trx_StockDService(uow, new Trx_StockD_Repository(Context));
        public ITrx_RemitanceService Remitance => new Trx_RemitanceService(uow, new Trx_Remitance_Repository(Context));
        public ITrx_RemitanceDService RemitanceD => new Trx_RemitanceDService(uow, new Trx_RemitanceD_Repository(Context));
        public ITrx_RemitanceExecutionService RemitanceExecution => new Trx_RemitanceExecutionService(uow,
            new Trx_RemitanceExecution_Repository(Context), new Trx_Remitance_Repository(Context));
        public ITrx_RemitanceExecutionYYService RemitanceExecutionYY => new Trx_RemitanceExecutionYYService(uow,
            new Trx_RemitanceExecution_YY_Repository(Context), new Trx_Remitance_Repository(Context));
        public ITrx_RemitanceExecutionRequestService RemitanceRequest => new Trx_RemitanceExecutionRequestService(uow, new Trx_Remitance_Request_Repository(Context));
        public ITrx_RemitanceSlipService RemitanceSlip => new Trx_RemitanceSlipService(uow, new Trx_Remitance_Repository(Context), new Trx_Remitance_Slip_Repository(Context));

        // Underlying
        public IUnderlyingService Underlying => new UnderlyingService(uow, new UnderlyingRepository(Context), new ScoringProfilRepository(Context));
        public IUnderlyingDetailService UnderlyingDetail => new UnderlyingDetailService(uow, new UnderlyingDetailRepository(Context));
        public IRateInputService RateInput => new RateInputService(uow, new RateInputRepository(Context));
        public IProfileScoreService ProfileScore => new ProfileScoreService(uow, new ProfileScoreRepository(Context));
        /// <summary>
        /// Uses the same repository type that Underlying takes as its second repository.
        /// </summary>
        public IScoringProfileService ScoringProfile => new ScoringProfileService(uow, new ScoringProfilRepository(Context));

        /// <summary>An id no earlier test of the run has used (the databases live for the run).</summary>
        public static long NewId()
        {
            // The modulo runs before Math.Abs, so the value lies within ±999999999 and Math.Abs
            // never sees int.MinValue; the result spans 1000000 to 1000999999. Example: hash
            // -1234567890 gives -234567890, then 234567890, then 235567890.
            return 1000000 + Math.Abs(Guid.NewGuid().GetHashCode() % 1000000000);
        }

        /// <summary>The messages of the business validation the action is refused with.</summary>
        public static string Refusal(Action action)
        {
            // Assert.Throws matches this exact exception type only; no exception or another type
            // fails the test here.
            var refused = Assert.Throws<ModelValidationCustomException>(action);
            // Two errors "A" and "B" give "A | B"; an empty ValidationErrors list gives an empty
            // string.
            return string.Join(" | ", refused.ValidationErrors.Select(e => e.ErrorMessage));
        }

        public void Dispose()
        {
            // Services read from this object keep references to these three contexts, so they
            // cannot be used once the contexts are disposed here.
            Context.Dispose();
            commBus.Dispose();
            am.Dispose();
        }
    }
}
