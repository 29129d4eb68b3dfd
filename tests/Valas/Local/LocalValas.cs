/*
 * Gives each test one request's worth of Valas local-transaction services, all sharing a single
 * ValasContext and one unit-of-work factory, so rows written through one service can be read
 * through another inside the same using block. The constructor calls TestDatabase.Use before
 * opening that context. Every service property builds a new service, with new repositories, on
 * each read, so state across calls lives only in the contexts. The AM and ACCMT contexts open
 * lazily and are disposed only if something opened them. Two static helpers give run-unique codes
 * and pull the single validation message out of a refused action.
 */
using System;
using System.Linq;
using Dalrilin.CommBus.ACCMT.DAL;
using Dalrilin.CommBus.ACCMT.DAL.Repositories;
using Dalrilin.DAL.DBContext;
using Dalrilin.DAL.Repositories.General;
using Dalrilin.DAL.UnitOfWork;
using Dalrilin.Exception;
using Dalrilin.Valas.BLL.Interface;
using Dalrilin.Valas.BLL.Interface.LocalTransaction;
using Dalrilin.Valas.BLL.LocalTransaction;
using Dalrilin.Valas.DAL.CurrencyRate;
using Dalrilin.Valas.DAL.DBContext;
using Dalrilin.Valas.DAL.InternationalTrans;
using Dalrilin.Valas.DAL.LocalTransaction;
using Xunit;

namespace Dalrilin.Tests.Valas.Local
{
    /// <summary>
    /// The local-transaction services of one request, joined as UnityConfigurator joins them:
    /// every Valas repository and the "ValasContextUoW" unit of work on one ValasContext (the
    /// stand-in's Valas database); LockingLimitService reads general settings from AMContext and
    /// the gross-profit summary reads ACCMT repositories on ACCMTContext.
    /// </summary>
    public sealed class LocalValas : IDisposable
    {
        /// <summary>
        /// Public so tests can query tables directly (for example TrxPaymentReceiveAnonims) and see
        /// rows the services wrote through the same context.
        /// </summary>
        public readonly ValasContext Context;
        /// <summary>
        /// Built once on Context and handed to every service, so all services in one LocalValas
        /// share this factory and this context.
        /// </summary>
        private readonly EFUnitOfWorkFactory uow;
        /// <summary>
        /// Lazy, so an AMContext is created only when AM or LockingLimit is read; Dispose checks
        /// IsValueCreated rather than reading Value, which would create a context just to close it.
        /// </summary>
        private readonly Lazy<AMContext> am = new Lazy<AMContext>(() => new AMContext());
        /// <summary>
        /// Read only by OfficeGrossProfit, whose three ACCMT repositories all get this one
        /// instance.
        /// </summary>
        private readonly Lazy<ACCMTContext> accmt = new Lazy<ACCMTContext>(() => new ACCMTContext());

        public LocalValas()
        {
            // Runs before any context is constructed, including the lazy ones created later.
            TestDatabase.Use();
            Context = new ValasContext();
            uow = new EFUnitOfWorkFactory(Context);
        }

        /// <summary>
        /// The first read creates the AMContext; later reads, including the one inside
        /// LockingLimit, return that same instance.
        /// </summary>
        public AMContext AM => am.Value;

        /// <summary>
        /// Private helpers: each read makes a new repository on Context. A service given both of
        /// these gets two separate repositories over the one context.
        /// </summary>
        private BNSentReceiveRepository SentRecvRepo => new BNSentReceiveRepository(Context);
        private LocalTransactionRepository LocalRepo => new LocalTransactionRepository(Context);

        /// <summary>
        /// Every property below returns a new service on each read. Tests that keep one reference
        /// and tests that read the property again reach the same data, because both go through
        /// Context and uow.
        /// </summary>
        public ILocalTransactionService Local => new LocalTransactionService(uow, LocalRepo, SentRecvRepo);
        public ILocalTransactionRefTransService RefTrans => new LocalTransactionRefTransService(uow, new LocalTransactionRefTransRepository(Context), SentRecvRepo);
        public ILocalTransactionInvoiceService Invoice => new LocalTransactionInvoiceService(uow, new LocalTransactionInvoiceRepository(Context), SentRecvRepo);
        public ITrxStockInvoiceService StockInvoice => new TrxStockInvoiceService(uow, new TrxStockInvoiceRepository(Context), SentRecvRepo);
        public ITrxTransferInvoiceService TransferInvoice => new TrxTransferInvoiceService(uow, new TrxTransferInvoiceRepository(Context), SentRecvRepo);
        public ITrxMultiNotesService MultiNotes => new TrxMultiNotesService(uow, new TrxMultiNotesRepository(Context));
        public ITrxChecklistService Checklist => new TrxChecklistService(uow, new TrxChecklistRepository(Context));
        public ITrxMiscAdjustmentService MiscAdjustment => new TrxMiscAdjustmentService(uow, new TrxMiscAdjustmentRepository(Context));
        public ITrxFeeService Fee => new TrxFeeService(uow, new TrxFeeRepository(Context));
        public IKuotaValasService Kuota => new KuotaValasService(uow, LocalRepo, SentRecvRepo, new KuotaValasRepository(Context));
        /// <summary>
        /// The only service here that spans two databases for settings: its locking-limit
        /// repository sits on Context, while GeneralSettingRepository sits on AM, so reading this
        /// property opens the AMContext.
        /// </summary>
        public ILockingLimitService LockingLimit => new LockingLimitService(uow, new Locking_Limit_UseRepository(Context), new GeneralSettingRepository(AM));
        public ITrx_M_Local_Service MobileLog => new Trx_M_Local_Service(uow, new Trx_M_Local_Repository(Context), new Trx_M_LocalD_Repository(Context));
        public ITrx_Local_TaskAssignmentService TaskAssignment => new Trx_Local_TaskAssignmentService(uow, new Trx_Local_TaskAssignmentRepository(Context),
            new Trx_Local_TaskAssignment_CityRepository(Context), LocalRepo);

        /// <summary>
        /// The drop, lent, office and sent/received services each take their main repository plus a
        /// status or related repository, all on Context; DropStatus and Drop receive the same two
        /// repository types in opposite roles.
        /// </summary>
        public IBNDropService Drop => new BNDropService(uow, new BNDropRepository(Context), new BNDropStatusRepository(Context));
        public IBNDropStatusService DropStatus => new BNDropStatusService(uow, new BNDropStatusRepository(Context), new BNDropRepository(Context));
        public IBNDropRequestRejectService DropReject => new BNDropRequestRejectService(uow, new BNDropRequestRejectRepository(Context), new BNDropStatusRepository(Context));
        public IBNDropReceiveHistoryService DropHistory => new BNDropReceiveHistoryService(uow, new BNDropReceiveHistoryRepository(Context), new BNDropStatusRepository(Context));
        public IBNLentService Lent => new BNLentService(uow, new BNLentStatusRepository(Context), new BNLentRepository(Context));
        public IBNLentStatusService LentStatus => new BNLentStatusService(uow, new BNLentStatusRepository(Context), new BNLentRepository(Context));
        public IBNOfcTransService OfcTrans => new BNOfcTransService(uow, new BNOfcTransRepository(Context));
        public IBNOfcTransStatusService OfcTransStatus => new BNOfcTransStatusService(uow, new BNOfcTransStatusRepository(Context), new BNOfcTransRepository(Context));
        public IBNSentReceiveService SentRecv => new BNSentReceiveService(uow, SentRecvRepo, new BNSentReceiveStatusRepository(Context), new BNSentReceiveDRepository(Context));
        public IBNAdjustmentService Adjustment => new BNAdjustmentService(uow, new BNAdjustmentRepository(Context), new BNAdjustmentIsOpenRepository(Context));

        public IPaymentOrderService PaymentOrder => new PaymentOrderService(uow, new PaymentOrderRepository(Context));
        public IPaymentRecvService PaymentRecv => new PaymentRecvService(uow, new PaymentRecvRepository(Context), new PaymentRecvAnonimRepository(Context));
        public IPaymentRecvDService PaymentRecvD => new PaymentRecvDService(uow, new PaymentRecvDRepository(Context), new PaymentRecvRepository(Context));
        public IMutasiBankAccService Mutasi => new MutasiBankAccService(uow, new MutasiBankAccRepository(Context));
        public ITransferBalancePostingService TransferBalance => new TransferBalancePostingService(uow, new TransferBalancePostingRepository(Context));
        public IPettyCashService PettyCash => new PettyCashService(uow, new PettyCashRepository(Context));
        public IPettyCashDService PettyCashD => new PettyCashDService(uow, new PettyCashDRepository(Context));
        public IPettyCashRetRequestService PettyCashRet => new PettyCashRetRequestService(uow, new PettyCashRetRequestRepository(Context));
        public ICashDrawerService CashDrawer => new CashDrawerService(uow, new CashDrawerRepository(Context));
        public ICashPerkiraanService CashPerkiraan => new CashPerkiraanService(uow, new CashPerkiraanRepository(Context));
        public ITrxTicketingService Ticketing => new TrxTicketingService(uow, new TrxTicketingRepository(Context));

        public IBK_JournalBBService JournalBB => new BK_JournalBBService(uow, new BKJournalBBRepository(Context), new BKJournalRepository(Context));
        public IEODKursService EODKurs => new EODKursService(uow, new EODKursSimulasiRepository(Context));
        public IEODHPSimulasiService EODHPSimulasi => new EODHPSimulasiService(uow, new EODHPSimulasiRepository(Context));
        public IEODGrossProfitService EODGrossProfit => new EODGrossProfitService(uow, new EODGrossProfitRepository(Context));
        /// <summary>
        /// Spans both databases: EODRekapValasRepository, AccountTransactionRepository and
        /// OfficeBNStockInitRepository are built on the lazily created ACCMT context, so reading
        /// this property opens it, while every other repository here uses Context.
        /// </summary>
        public ISummaryValas_OfficeGrossProfitService OfficeGrossProfit => new SummaryValas_OfficeGrossProfitService(uow,
            new SummaryValas_OfficeGrossProfitRepository(Context), new EODRekapValasRepository(accmt.Value), new CurrRateRepository(Context),
            new HistCurrRateUpdHRepository(Context), new AccountTransactionRepository(accmt.Value), new OfficeBNStockInitRepository(accmt.Value),
            LocalRepo, SentRecvRepo, new BNOfcTransRepository(Context), new Trx_Remitance_Repository(Context),
            new SummaryCurrRate_Repository(Context), new EODGrossProfitRepository(Context), new HistCurrRateUpdHRepository(Context));

        /// <summary>A value no earlier test of the run has used (the database lives for the run).</summary>
        public static string NewCode(int length = 8)
        {
            // The "N" format gives 32 hex digits with no hyphens; the first length of them are
            // kept and upper-cased, e.g. NewCode(6) gives six upper-case hex characters. A length
            // above 32 or below zero makes Substring throw ArgumentOutOfRangeException.
            return Guid.NewGuid().ToString("N").Substring(0, length).ToUpperInvariant();
        }

        /// <summary>The message of the business validation the action is refused with.</summary>
        public static string Refusal(Action action)
        {
            // Assert.Throws fails the test if the action does not throw or throws any other type,
            // including a type derived from ModelValidationCustomException. Single then fails
            // unless there is exactly one validation error, so the helper also asserts that the
            // refusal carries one message.
            var refused = Assert.Throws<ModelValidationCustomException>(action);
            return refused.ValidationErrors.Single().ErrorMessage;
        }

        public void Dispose()
        {
            // The Valas context is disposed unconditionally; the other two only when their Lazy
            // was read, so a test that never touches AM or OfficeGrossProfit never opens those
            // databases.
            Context.Dispose();
            if (am.IsValueCreated) am.Value.Dispose();
            if (accmt.IsValueCreated) accmt.Value.Dispose();
        }
    }
}
