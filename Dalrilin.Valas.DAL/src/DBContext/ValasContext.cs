/*
 * Defines the Entity Framework 6 code-first model for the Valas database. The context exposes one
 * DbSet per mapped entity, grouped into rate settings, local and international transactions,
 * end-of-day figures, checklists, underlyings and bookkeeping. Construction passes a connection
 * name to the base class and registers an initializer that migrates the database to its latest
 * version the first time a context is used. When EF builds the model it calls OnModelCreating,
 * which turns off table-name pluralizing, fixes decimal precision and scale per property, and
 * declares required one-to-one links between transaction headers and their status rows.
 */
using System;
using System.Collections.Generic;
using Dalrilin.DAL;
using System.Data.Entity;
using Dalrilin.Valas.DomainModel.CurrencyRate;
using Dalrilin.Valas.DomainModel.LocalTransaction;
using Dalrilin.Valas.DomainModel.InternationalTrans;
using Dalrilin.Valas.DomainModel;
using Dalrilin.Valas.DomainModel.Underlying;

namespace Dalrilin.Valas.DAL.DBContext
{
    /// <summary>
    /// Query and save entry point for the Valas tables. EF6 fills every public DbSet property that
    /// has a setter when an instance is constructed, so the sets below are usable right after
    /// construction without manual assignment. Each generic argument becomes an entity in the
    /// model. The property name does not decide the table name; the entity class name does.
    /// </summary>
    public class ValasContext : ContextBase
    {
        /// <summary>
        /// Parameterless, so the migration initializer and tooling can create instances themselves.
        /// The string given to the base constructor is the only place this class says which
        /// connection to use.
        /// </summary>
        public ValasContext()
            : base("ValasConnString")
        {
            // SetInitializer is static and keyed by context type, so calling it in every
            // constructor only re-registers the same strategy; nothing is migrated here. The check
            // runs lazily on the first query or save in the app domain, applying pending
            // migrations described by ValasMigrateConfig before that operation continues. If
            // migrating throws, that first operation fails with it.
            Database.SetInitializer(new MigrateDatabaseToLatestVersion<ValasContext, ValasMigrateConfig>());
        }

        #region RateSetting
        /// <summary>
        /// Live rate tables and their history copies. With pluralizing removed in OnModelCreating,
        /// the CurrRates set maps to a table named after the class, CurrRate, rather than
        /// CurrRates, unless the class maps its own table name.
        /// </summary>
        public DbSet<CurrRate> CurrRates { get; set; }
        public DbSet<CurrRateStatic> CurrRateStatics { get; set; }
        public DbSet<TTUpdateRate> TTUpdateRates { get; set; }
        public DbSet<TTWhitelistValas> TTWhitelistValases { get; set; }
        public DbSet<RefBankNoteCond> RefBankNoteConds { get; set; }
        public DbSet<CurrRateBankNoteCond> CurrRateBankNoteConds { get; set; }
        public DbSet<CurrRateCustLevel> CurrRateCustLevels { get; set; }
        public DbSet<CurrRateBoundary> CurrRateBoundaries { get; set; }
        public DbSet<CurrRate_OverseasFee> CurrRateOverseasFees { get; set; }
        public DbSet<SummaryCurrRate> SummaryCurrRates { get; set; }
        public DbSet<StockOpname> StockOpnames { get; set; }
        public DbSet<StockOpnameRc> StockOpnameRc { get; set; }
        public DbSet<HistCurrRate> HistCurrRates { get; set; }
        public DbSet<HistCurrRateUpdH> HistCurrRateUpdHs { get; set; }
        public DbSet<HistCurrRateBankNoteCond> HistCurrRateBankNoteConds { get; set; }
        public DbSet<HistCurrRateCustLevel> HistCurrRateCustLevels { get; set; }
        #endregion

        #region LocalTransaction
        /// <summary>
        /// Several of these types are tied in pairs in OnModelCreating: TrxLocalH,
        /// TrxLocalHRefTrans, TrxBNDrop, TrxBN_SentReceive, TrxBN_Lent and TrxBN_Office are each
        /// the principal of a required one-to-one link to the matching status set listed here.
        /// </summary>
        public DbSet<TrxLocalHStatus> TrxLocalHStatuses { get; set; }
        public DbSet<TrxLocalH> TrxLocalHs { get; set; }
        public DbSet<TrxLocalHInvoice> TrxLocalHInvoices { get; set; }
        public DbSet<TrxStockInvoice> TrxStockInvoices { get; set; }
        public DbSet<TrxTransferInvoice> TrxTransferInvoices { get; set; }
        public DbSet<TrxTicketing> TrxTicketings { get; set; }
        public DbSet<TrxLocalD> TrxLocalDs { get; set; }
        public DbSet<TrxLocalHRemarks> TrxLocalHRemarkses { get; set; }
        public DbSet<TrxLocalHStatusRefTrans> TrxLocalHStatusRefTrans { get; set; }
        public DbSet<TrxLocalHRefTrans> TrxLocalHRefTrans { get; set; }
        public DbSet<TrxLocalHInvoiceRefTrans> TrxLocalHInvoiceRefTrans { get; set; }
        public DbSet<TrxLocalDRefTrans> TrxLocalDRefTrans { get; set; }
        public DbSet<TrxLocalHRemarksRefTrans> TrxLocalHRemarkRefTrans { get; set; }
        public DbSet<TrxBNDrop> TrxBNDrops { get; set; }
        public DbSet<TrxBNDropD> TrxBNDropDs { get; set; }
        public DbSet<TrxBNDropStatus> TrxBNDropStatuss { get; set; }
        public DbSet<TrxBN_SentReceive> TrxBN_SentReceives { get; set; }
        public DbSet<TrxBN_SentReceiveD> TrxBN_SentReceiveDs { get; set; }
        public DbSet<TrxBN_SentReceiveStatus> TrxBN_SentReceiveStatuss { get; set; }
        public DbSet<TrxBN_Adjustment> TrxBN_Adjustments { get; set; }
        public DbSet<TrxBN_Lent> TrxBN_Lents { get; set; }
        public DbSet<TrxBN_LentStatus> TrxBN_LentStatuss { get; set; }
        public DbSet<TrxBN_Office> TrxBN_Offices { get; set; }
        public DbSet<TrxBN_OfficeD> TrxBN_OfficeDs { get; set; }
        public DbSet<TrxBN_OfficeStatus> TrxBN_OfficeStatuses { get; set; }
        public DbSet<MutasiBankAcc> MutasiBankAccs { get; set; }
        public DbSet<Locking_Limit_Usage> LockingLimitUsages { get; set; }
        public DbSet<TrxPaymentReceiveH> TrxPaymentReceiveHs { get; set; }
        public DbSet<TrxPaymentReceiveD> TrxPaymentReceiveDs { get; set; }
        public DbSet<TrxPaymentOrderH> TrxPaymentOrderHs { get; set; }
        public DbSet<TrxPettyCash> TrxPettyCashes { get; set; }
        public DbSet<TrxPettyCashNon> TrxPettyCashesNon { get; set; }
        public DbSet<TrxPettyCashH> TrxPettyCashesH { get; set; }
        public DbSet<TrxPettyCashD> TrxPettyCashesD { get; set; }
        public DbSet<TrxPettyCashHNon> TrxPettyCashesHNon { get; set; }
        public DbSet<TrxPettyCashDNon> TrxPettyCashesDNon { get; set; }
        public DbSet<TrxPettyCashDRetRequest> TrxPettyCashesDRetRequest { get; set; }
        public DbSet<TrxPecahanValas> TrxPecahanValases { get; set; }
        public DbSet<REF_COA> RefCoas { get; set; }
        public DbSet<TrxPettyCash_InitBiayaCabang> TrxPettyCash_InitBiayaCabangs { get; set; }
        public DbSet<TrxPettyCash_InitBiayaCabang_Office> TrxPettyCash_InitBiayaCabang_Offices { get; set; }
        public DbSet<TrxPaymentReceiveAnonim> TrxPaymentReceiveAnonims { get; set; }
        public DbSet<TrxPaymentReceiveAnonimHistory> TrxPaymentReceiveAnonimHistorys { get; set; }
        public DbSet<TrxCashDrawer> TrxCashDrawers { get; set; }
        public DbSet<TrxPerkiraanCash> TrxPerkiraanCashes { get; set; }

        //Summary
        public DbSet<SummaryDailyTrans> SummaryDailyTransactions { get; set; }
        /// <summary>
        /// SummaryDailyTrans and SummaryDailyTransOffice keep Balance at scale 2. SummaryDailyValas
        /// mixes scale 2 for QTY with scale 4 for JumlahIDR and Rate_Average.
        /// </summary>
        public DbSet<SummaryDailyTransOffice> SummaryDailyTransactionOffices { get; set; }
        public DbSet<SummaryDailyValas> SummaryDailyValases { get; set; }
        public DbSet<SummaryValas_OfficeGrossProfit> SummaryValas_OfficeGrossProfits { get; set; }
        #endregion

        #region InternationalTrans
        /// <summary>
        /// Trx_International_TaskAssignment, Trx_CheckIn, Trx_Overseas and Trx_Remitance are
        /// principals of required one-to-one links to the status sets beside them, so each header
        /// and its status row must be saved together.
        /// </summary>
        public DbSet<Trx_International_TaskAssignment> TrxInternationalTaskAssignments { get; set; }
        public DbSet<Trx_International_TaskAssignment_Status> TrxInternationalTaskAssignmentStatus { get; set; }
        public DbSet<Trx_International_TaskAssignment_D> TrxInternationalTaskAssignmentDs { get; set; }
        public DbSet<Trx_International_TaskAssignment_Countries> TrxInternationalTaskAssignmentCountries { get; set; }
        public DbSet<Trx_International_TaskAssignment_Transfer> TrxInternationalTransfers { get; set; }
        public DbSet<TaskAssignment_RutePenerbangan> TrxInternationalRoutes { get; set; }
        public DbSet<Trx_Local_TaskAssignment> TrxLocalTaskAssignments { get; set; }
        public DbSet<Trx_Local_TaskAssignment_D> TrxLocalTaskAssignmentDs { get; set; }
        public DbSet<Trx_Local_TaskAssignment_City> TrxLocalTaskAssignmentCities { get; set; }
        public DbSet<Trx_CheckIn> TrxCheckIns { get; set; }
        public DbSet<Trx_CheckIn_Status> TrxCheckInStatus { get; set; }
        public DbSet<Trx_CheckIn_D> TrxCheckInDetails { get; set; }
        public DbSet<Trx_Overseas> TrxOverseas { get; set; }
        public DbSet<Trx_Overseas_Status> TrxOverseas_Status { get; set; }
        public DbSet<Trx_Overseas_D> TrxOverseasDetails { get; set; }
        public DbSet<Trx_Overseas_BC> TrxOverseasBCs { get; set; }
        public DbSet<Trx_BC_Execution> Trx_BC_Executions { get; set; }
        public DbSet<Trx_Overseas_ChangeRate> TrxOverseasChangeRates { get; set; }
        public DbSet<Trx_Remitance> TrxRemitances { get; set; }
        public DbSet<Trx_Remitance_D> TrxRemitance_Details { get; set; }
        public DbSet<Trx_Remitance_Status> TrxRemitance_Statuses { get; set; }
        public DbSet<Trx_Remitance_Execution> TrxRemitance_Execs { get; set; }
        #endregion

        #region Multicurrency Local
        /// <summary>
        /// Multicurrency entities. Their rates are stored at scale 4, unlike TrxLocalD, whose Rate
        /// and TrxRate are stored at scale 17.
        /// </summary>
        public DbSet<Trx_MLocal_H> TrxMLocalHs { get; set; }
        public DbSet<Trx_MLocal_D> TrxMLocalDs { get; set; }
        #endregion

        #region Misc
        /// <summary>
        /// Both Amount columns are fixed at decimal(17,4) in OnModelCreating.
        /// </summary>
        public DbSet<TrxMiscAdjustment> TrxMiscAdjustments { get; set; }
        public DbSet<TransferBalancePosting> TransferBalancePostings { get; set; }
        #endregion

        #region End Of Day
        /// <summary>
        /// EOD_GrossProfit, EOD_HPSimulasi and EOD_Kurs use precision 36 for their figures rather
        /// than 17. That gives 32 integer digits instead of 13 for aggregated values.
        /// </summary>
        public DbSet<EOD_GrossProfit> EODGrossProfits { get; set; }
        public DbSet<EOD_HPSimulasi> EOD_HutangPiutangs { get; set; }
        public DbSet<EOD_Kurs> EOD_Kurs { get; set; }
        public DbSet<TrxPaymentTransStatus> TrxPaymentTransStatus { get; set; }
        public DbSet<InitNeracaHistory> InitNeracaHistorys { get; set; }
        public DbSet<InitCekPusatChecklist> InitCekPusatChecklistes { get; set; }
        /// <summary>
        /// The set name starts in lowercase, unlike most neighbours, and callers must use that
        /// exact casing.
        /// </summary>
        public DbSet<RangerCollectNote> rangerCollectNotes { get; set; }
        #endregion

        #region Checklist for supervisor
        /// <summary>
        /// The fluent code below configures none of these four types. They rely on EF conventions
        /// and on any attributes on the classes themselves, so a decimal property here gets the
        /// convention default, decimal(18,2).
        /// </summary>
        public DbSet<NeracaChecklist> NeracaChecklists { get; set; }
        public DbSet<TransactionChecklist> TransactionChecklists { get; set; }
        public DbSet<OverseasReportChecklist> OverseasReportChecklists { get; set; }
        public DbSet<NeracaChecklistTime> NeracaChecklistTimes { get; set; }
        #endregion

        /// <summary>
        /// Exposed as Kuota_Valas. Its QTY is fixed at decimal(17,4) in the BankNote block of
        /// OnModelCreating.
        /// </summary>
        public DbSet<KuotaValas> Kuota_Valas { get; set; }

        #region Master Folder Company
        public DbSet<CompanyFolder> CompanyFolders { get; set; }
        #endregion

        #region Analysis local
        public DbSet<LTKMAnalysis> LTKM_Analysis { get; set; }
        #endregion

        #region transaksi All
        /// <summary>
        /// Trx_Fee, Trx_FeeBarter, Trx_CurrencyConversion, Trx_CrossTransferBankNote, Trx_StockD
        /// and TrxBNDropReceiveHistory get explicit precision later. REF_TRANS,
        /// Trx_Stock_Execution, Trx_BuyBack, Trx_RcAmountReal, Trx_Remitance_Execution_YY and
        /// TrxBNDropRequestReject get no fluent configuration here.
        /// </summary>
        public DbSet<REF_TRANS> REF_TRANSES { get; set; }
        public DbSet<Trx_Fee> Trx_Fee { get; set; }
        public DbSet<Trx_StockD> Trx_StockD { get; set; }
        public DbSet<Trx_Stock_Execution> Trx_Stock_Execution { get; set; }

        public DbSet<Trx_FeeBarter> Trx_FeeBarter { get; set; }
        public DbSet<Trx_CurrencyConversion> Trx_CurrencyConversions { get; set; }
        public DbSet<Trx_CrossTransferBankNote> Trx_CrossTransferBankNotes { get; set; }

        public DbSet<Trx_BuyBack> Trx_BuyBack { get; set; }

        public DbSet<Trx_RcAmountReal> Trx_RcAmountReal { get; set; }

        public DbSet<TrxBNDropReceiveHistory> TrxBNDropReceiveHistories { get; set; }

        public DbSet<Trx_Remitance_Execution_YY> Trx_Remitance_Execution_YY { get; set; }
        
        public DbSet<TrxBNDropRequestReject> TrxBNDropRequestReject { get; set; }
        #endregion

        public DbSet<Denom> Denom { get; set; }

        public DbSet<ChangeRateLog> ChangeRateLogs { get; set; }

        /// <summary>
        /// The set name differs from the class name. Queries go through TrxRemitanceExeRequest,
        /// while the table follows the class, Trx_Remitance_Request.
        /// </summary>
        public DbSet<Trx_Remitance_Request> TrxRemitanceExeRequest { get; set; }

        #region Slip
        public DbSet<Trx_Remitance_Slip> Trx_Remitance_Slips { get; set; }
        #endregion

        public DbSet<LogErrorDB> LogErrorDBs { get; set; }

        public DbSet<TrxNoteMulti> TrxNoteMulti { get; set; }

        #region Underlyings SPN
        public DbSet<RateInput> RateInput { get; set; }
        #endregion

        #region Underlying
        public DbSet<Underlyings> Underlyings { get; set; }
        public DbSet<Underlyings_Detail> Underlyings_Detail { get; set; }
        public DbSet<ScoringProfile> ScoringProfiles { get; set; }
        #endregion

        #region IS OPEN
        public DbSet<TRX_IS_OPEN> TRX_IS_OPEN { get; set; }
        public DbSet<TrxBN_AdjustmentIsOpen> TrxBN_AdjustmentIsOpen { get; set; }
        #endregion

        #region Ref Ticketing
        public DbSet<RefTicketTrip> RefTicketTrips { get; set; }
        /// <summary>
        /// Lowercase set name, like rangerCollectNotes; the casing is part of the public member
        /// name callers must use.
        /// </summary>
        public DbSet<RefTicketPublicHoliday> refTicketPublicHolidays { get; set; }
        #endregion

        #region book
        /// <summary>
        /// Journal entities get some of the finest fixed scales in this model: 8 for rates and
        /// debit or credit, and 5 for the COGS total.
        /// </summary>
        public DbSet<BK_Journal> BK_Journals { get; set; }
        public DbSet<BK_Journal_BB> BK_Journal_BBs { get; set; }
        #endregion

        /// <summary>
        /// EF6 calls this while first building the model for this context type and caches the
        /// result for the app domain, so edits here take effect only in a new process. The model
        /// produced here is also what migrations compare against, so changing any precision or
        /// relationship changes the schema the database is expected to have. Precision is expressed
        /// as HasPrecision(total digits, digits after the point).
        /// </summary>
        protected override void OnModelCreating(DbModelBuilder modelBuilder)
        {
            // Without this convention EF would map StockOpname to a table StockOpnames and
            // TrxLocalD to TrxLocalDs. After removal, table names equal the class names, e.g.
            // EOD_Kurs and TrxLocalD, for every entity that does not set its own table name.
            modelBuilder.Conventions.Remove<System.Data.Entity.ModelConfiguration.Conventions.PluralizingTableNameConvention>();

            #region EODGrossProfit
            // Gross-profit stock values and totals are decimal(36,4): 32 digits before the point
            // and 4 after. For example, 12345678901234567890.1234 fits.
            // SummaryValas_OfficeGrossProfit keeps the same property names at decimal(17,4), which
            // caps them at 9,999,999,999,999.9999.
            modelBuilder.Entity<EOD_GrossProfit>().Property(e => e.StockIDR).HasPrecision(36, 4);
            modelBuilder.Entity<EOD_GrossProfit>().Property(e => e.StockValas).HasPrecision(36, 4);
            modelBuilder.Entity<EOD_GrossProfit>().Property(e => e.Selisih).HasPrecision(36, 4);
            modelBuilder.Entity<EOD_GrossProfit>().Property(e => e.Total).HasPrecision(36, 4);

            modelBuilder.Entity<EOD_HPSimulasi>().Property(e => e.Total).HasPrecision(36, 4);

            // Profit and asset figures in EOD_Kurs share the same 36,4 shape as the gross-profit
            // columns, so a value can be carried between them without overflowing.
            modelBuilder.Entity<EOD_Kurs>().Property(e => e.RatePl).HasPrecision(36, 4);
            modelBuilder.Entity<EOD_Kurs>().Property(e => e.RateAndAllTransPl).HasPrecision(36, 4);
            modelBuilder.Entity<EOD_Kurs>().Property(e => e.OverseasTransPl).HasPrecision(36, 4);
            modelBuilder.Entity<EOD_Kurs>().Property(e => e.LocalTransPl).HasPrecision(36, 4);
            modelBuilder.Entity<EOD_Kurs>().Property(e => e.AssetUs).HasPrecision(36, 4);
            #endregion

            #region Initialization

            #region StockOpname
            // System, real and difference stock quantities share decimal(17,4), so all three have
            // the same scale. A count of 1250.5 is stored as 1250.5000.
            modelBuilder.Entity<StockOpname>().Property(e => e.STOCK_SISTEM).HasPrecision(17, 4);
            modelBuilder.Entity<StockOpname>().Property(e => e.STOCK_REAL).HasPrecision(17, 4);
            modelBuilder.Entity<StockOpname>().Property(e => e.SELISIH).HasPrecision(17, 4);
            #endregion

            #region StockOpnameRc
            // StockOpnameRc mirrors StockOpname column for column. Keep the two in step when
            // changing either one, so that their rows stay comparable.
            modelBuilder.Entity<StockOpnameRc>().Property(e => e.STOCK_SISTEM).HasPrecision(17, 4);
            modelBuilder.Entity<StockOpnameRc>().Property(e => e.STOCK_REAL).HasPrecision(17, 4);
            modelBuilder.Entity<StockOpnameRc>().Property(e => e.SELISIH).HasPrecision(17, 4);
            #endregion

            #endregion

            #region Decimal Precision

            #region RateSetting
            // Bank-note and TT buy and sell rates allow 13 integer and 4 fractional digits. A rate
            // such as 15750.12345 cannot be stored with its fifth decimal. Rates that need more
            // places live in the scale-17 columns of the transaction details.
            modelBuilder.Entity<CurrRate>().Property(e => e.BankNoteBuy).HasPrecision(17, 4);
            modelBuilder.Entity<CurrRate>().Property(e => e.BankNoteSell).HasPrecision(17, 4);
            modelBuilder.Entity<CurrRate>().Property(e => e.TtBuy).HasPrecision(17, 4);
            modelBuilder.Entity<CurrRate>().Property(e => e.TtSell).HasPrecision(17, 4);

            // Overseas fees use the same 17,4 shape as the rates they accompany.
            modelBuilder.Entity<CurrRate_OverseasFee>().Property(e => e.Fees).HasPrecision(17, 4);

            // Customer-level discounts and bank-note condition discounts both use scale 4. A
            // discount of 0.0025 fits exactly, but 0.00025 does not.
            modelBuilder.Entity<CurrRateCustLevel>().Property(e => e.DiscBuy).HasPrecision(17, 4);
            modelBuilder.Entity<CurrRateCustLevel>().Property(e => e.DiscSell).HasPrecision(17, 4);

            modelBuilder.Entity<CurrRateBankNoteCond>().Property(e => e.DiscBuy).HasPrecision(17, 4);
            modelBuilder.Entity<CurrRateBankNoteCond>().Property(e => e.DiscSell).HasPrecision(17, 4);

            // Buy and sell bounds use the same precision as CurrRate's rates, so a bound and a
            // rate compare at the same scale.
            modelBuilder.Entity<CurrRateBoundary>().Property(e => e.MinBuy).HasPrecision(17, 4);
            modelBuilder.Entity<CurrRateBoundary>().Property(e => e.MaxBuy).HasPrecision(17, 4);
            modelBuilder.Entity<CurrRateBoundary>().Property(e => e.MinSell).HasPrecision(17, 4);
            modelBuilder.Entity<CurrRateBoundary>().Property(e => e.MaxSell).HasPrecision(17, 4);

            // The history tables repeat the live-table precisions exactly. Copying a CurrRate,
            // CurrRateCustLevel or CurrRateBankNoteCond row into its history twin keeps every
            // digit only while these settings stay identical.
            modelBuilder.Entity<HistCurrRate>().Property(e => e.BankNoteBuy).HasPrecision(17, 4);
            modelBuilder.Entity<HistCurrRate>().Property(e => e.BankNoteSell).HasPrecision(17, 4);
            modelBuilder.Entity<HistCurrRate>().Property(e => e.TtBuy).HasPrecision(17, 4);
            modelBuilder.Entity<HistCurrRate>().Property(e => e.TtSell).HasPrecision(17, 4);

            modelBuilder.Entity<HistCurrRateCustLevel>().Property(e => e.DiscBuy).HasPrecision(17, 4);
            modelBuilder.Entity<HistCurrRateCustLevel>().Property(e => e.DiscSell).HasPrecision(17, 4);

            modelBuilder.Entity<HistCurrRateBankNoteCond>().Property(e => e.DiscBuy).HasPrecision(17, 4);
            modelBuilder.Entity<HistCurrRateBankNoteCond>().Property(e => e.DiscSell).HasPrecision(17, 4);
            #endregion

            #region LocalTransaction
            // Header totals and detail money amounts are scale 2, while quantities and bank-note
            // condition rates are scale 4 and rates are scale 17. The same value can therefore
            // lose digits when moved from a rate column into an amount column.
            modelBuilder.Entity<TrxLocalH>().Property(e => e.TotalTrxAmount).HasPrecision(17, 2);
            modelBuilder.Entity<TrxLocalHRefTrans>().Property(e => e.TotalTrxAmount).HasPrecision(17, 2);
            modelBuilder.Entity<TrxLocalD>().Property(e => e.BuySellAmount).HasPrecision(17, 2);
            // decimal(36,17) leaves 19 integer digits. A .NET decimal carries at most 28 to 29
            // significant digits, so values written from the entity never fill all 36.
            modelBuilder.Entity<TrxLocalD>().Property(e => e.Rate).HasPrecision(36, 17);
            modelBuilder.Entity<TrxLocalD>().Property(e => e.TrxRate).HasPrecision(36, 17);
            modelBuilder.Entity<TrxLocalD>().Property(e => e.SubAmount).HasPrecision(17, 2);
            modelBuilder.Entity<TrxLocalD>().Property(e => e.BNCondRate).HasPrecision(17, 4);
            modelBuilder.Entity<TrxLocalD>().Property(e => e.QTY).HasPrecision(17, 4);
            // The RefTrans detail mirrors TrxLocalD property by property. If one side's precision
            // shrinks, rows copied from the other can overflow the column.
            modelBuilder.Entity<TrxLocalDRefTrans>().Property(e => e.BuySellAmount).HasPrecision(17, 2);
            modelBuilder.Entity<TrxLocalDRefTrans>().Property(e => e.Rate).HasPrecision(36, 17);
            modelBuilder.Entity<TrxLocalDRefTrans>().Property(e => e.TrxRate).HasPrecision(36, 17);
            modelBuilder.Entity<TrxLocalDRefTrans>().Property(e => e.SubAmount).HasPrecision(17, 2);
            modelBuilder.Entity<TrxLocalDRefTrans>().Property(e => e.BNCondRate).HasPrecision(17, 4);
            modelBuilder.Entity<TrxLocalDRefTrans>().Property(e => e.QTY).HasPrecision(17, 4);

            // Bank account mutations hold Amount and running Balance as money at scale 2, with up
            // to 15 integer digits.
            modelBuilder.Entity<MutasiBankAcc>().Property(e => e.Amount).HasPrecision(17, 2);
            modelBuilder.Entity<MutasiBankAcc>().Property(e => e.Balance).HasPrecision(17, 2);

            // PaymentAmount, TotalPaidAmount and RemainingAmount share decimal(17,2). Any value
            // that fits one of these columns fits the other two.
            modelBuilder.Entity<TrxPaymentReceiveH>().Property(e => e.PaymentAmount).HasPrecision(17, 2);
            modelBuilder.Entity<TrxPaymentReceiveH>().Property(e => e.TotalPaidAmount).HasPrecision(17, 2);
            modelBuilder.Entity<TrxPaymentReceiveH>().Property(e => e.RemainingAmount).HasPrecision(17, 2);

            // DEBIT, CREDIT and SELISIH share scale 2 in the initial balance history.
            modelBuilder.Entity<InitNeracaHistory>().Property(e => e.DEBIT).HasPrecision(17, 2);
            modelBuilder.Entity<InitNeracaHistory>().Property(e => e.CREDIT).HasPrecision(17, 2);
            modelBuilder.Entity<InitNeracaHistory>().Property(e => e.SELISIH).HasPrecision(17, 2);

            modelBuilder.Entity<TrxPaymentReceiveAnonim>().Property(e => e.RemainingUnmoveAmount).HasPrecision(17, 2);

            // Petty cash header amounts and the detail Debet, Credit and Pengembalian columns are
            // all money at scale 2.
            modelBuilder.Entity<TrxPettyCash>().Property(e => e.AMOUNT).HasPrecision(17, 2);
            modelBuilder.Entity<TrxPettyCashD>().Property(e => e.Debet).HasPrecision(17, 2);
            modelBuilder.Entity<TrxPettyCashD>().Property(e => e.Credit).HasPrecision(17, 2);
            modelBuilder.Entity<TrxPettyCashD>().Property(e => e.Pengembalian).HasPrecision(17, 2);

            // The Non variants mirror TrxPettyCash and TrxPettyCashD column for column.
            modelBuilder.Entity<TrxPettyCashNon>().Property(e => e.AMOUNT).HasPrecision(17, 2);
            modelBuilder.Entity<TrxPettyCashDNon>().Property(e => e.Debet).HasPrecision(17, 2);
            modelBuilder.Entity<TrxPettyCashDNon>().Property(e => e.Credit).HasPrecision(17, 2);
            modelBuilder.Entity<TrxPettyCashDNon>().Property(e => e.Pengembalian).HasPrecision(17, 2);

            modelBuilder.Entity<TrxPettyCashNon>().Property(e => e.AMOUNT).HasPrecision(17, 2);

            // Return requests, branch cost initial amounts and claimed anonymous receipts all keep
            // money at scale 2.
            modelBuilder.Entity<TrxPettyCashDRetRequest>().Property(e => e.Amount).HasPrecision(17, 2);

            modelBuilder.Entity<TrxPettyCash_InitBiayaCabang>().Property(e => e.Amount).HasPrecision(17, 2);

            modelBuilder.Entity<TrxPettyCash_InitBiayaCabang_Office>().Property(e => e.Amount).HasPrecision(17, 2);

            modelBuilder.Entity<TrxPaymentReceiveAnonimHistory>().Property(e => e.KlaimedAmount).HasPrecision(17, 2);

            modelBuilder.Entity<TrxPaymentReceiveD>().Property(e => e.PaidAmount).HasPrecision(17, 2);

            modelBuilder.Entity<TrxPaymentOrderH>().Property(e => e.PaymentAmount).HasPrecision(17, 2);
            modelBuilder.Entity<TrxPaymentOrderH>().Property(e => e.PaidAmount).HasPrecision(17, 2);

            modelBuilder.Entity<TrxCashDrawer>().Property(e => e.AmountIDR).HasPrecision(17, 2);
            modelBuilder.Entity<TrxCashDrawer>().Property(e => e.Approve_AmountIDR).HasPrecision(17, 2);

            // Bank-note drop details keep Mutation_Value at scale 2.
            modelBuilder.Entity<TrxBNDropD>().Property(e => e.Mutation_Value).HasPrecision(17, 2);

            // Sent and received bank-note amounts use scale 4. The rate uses scale 17, matching
            // TrxLocalD's rate columns rather than CurrRate's scale 4.
            modelBuilder.Entity<TrxBN_SentReceiveD>().Property(e => e.Amount_SentRecv).HasPrecision(17, 4);
            modelBuilder.Entity<TrxBN_SentReceiveD>().Property(e => e.Amount).HasPrecision(17, 4);
            modelBuilder.Entity<TrxBN_SentReceiveD>().Property(e => e.Rate).HasPrecision(36, 17);

            // Adjustment Amount and Current_Balance share scale 4, so a balance and the amount
            // applied to it line up digit for digit.
            modelBuilder.Entity<TrxBN_Adjustment>().Property(e => e.Amount).HasPrecision(17, 4);
            modelBuilder.Entity<TrxBN_Adjustment>().Property(e => e.Current_Balance).HasPrecision(17, 4);

            modelBuilder.Entity<TrxMiscAdjustment>().Property(e => e.Amount).HasPrecision(17, 4);
            modelBuilder.Entity<TransferBalancePosting>().Property(e => e.Amount).HasPrecision(17, 4);

            // TrxBN_Lent keeps Amount at scale 2. The SentReceive, Adjustment and Office detail
            // amounts use scale 4.
            modelBuilder.Entity<TrxBN_Lent>().Property(e => e.Amount).HasPrecision(17, 2);

            // Office bank-note details store the amount and both rate-converted amounts at the
            // same 17,4 shape.
            modelBuilder.Entity<TrxBN_OfficeD>().Property(e => e.Amount).HasPrecision(17, 4);
            modelBuilder.Entity<TrxBN_OfficeD>().Property(e => e.Amount_Curr_Rate).HasPrecision(17, 4);
            modelBuilder.Entity<TrxBN_OfficeD>().Property(e => e.Amount_Exchange_Rate).HasPrecision(17, 4);

            // The set limit and the used limit share decimal(17,4), so a used value up to the set
            // value always fits.
            modelBuilder.Entity<Locking_Limit_Usage>().Property(e => e.Locking_Limit_Set).HasPrecision(17, 4);
            modelBuilder.Entity<Locking_Limit_Usage>().Property(e => e.Locking_Limit_Used).HasPrecision(17, 4);

            modelBuilder.Entity<SummaryDailyTrans>().Property(e => e.Balance).HasPrecision(17, 2);
            modelBuilder.Entity<SummaryDailyTransOffice>().Property(e => e.Balance).HasPrecision(17, 2);
            modelBuilder.Entity<SummaryDailyTransOffice>().Property(e => e.Trans_Office_Balance).HasPrecision(17, 2);

            // SummaryDailyValas stores QTY at scale 2 but the IDR sum and the average rate at
            // scale 4.
            modelBuilder.Entity<SummaryDailyValas>().Property(e => e.QTY).HasPrecision(17, 2);
            modelBuilder.Entity<SummaryDailyValas>().Property(e => e.JumlahIDR).HasPrecision(17, 4);
            modelBuilder.Entity<SummaryDailyValas>().Property(e => e.Rate_Average).HasPrecision(17, 4);
            // Office gross profit per summary uses 17,4, including BNRateTengah. The same-named
            // EOD_GrossProfit columns allow 36 digits.
            modelBuilder.Entity<SummaryValas_OfficeGrossProfit>().Property(e => e.StockIDR).HasPrecision(17, 4);
            modelBuilder.Entity<SummaryValas_OfficeGrossProfit>().Property(e => e.StockValas).HasPrecision(17, 4);
            modelBuilder.Entity<SummaryValas_OfficeGrossProfit>().Property(e => e.Selisih).HasPrecision(17, 4);
            modelBuilder.Entity<SummaryValas_OfficeGrossProfit>().Property(e => e.Total).HasPrecision(17, 4);
            modelBuilder.Entity<SummaryValas_OfficeGrossProfit>().Property(e => e.BNRateTengah).HasPrecision(17, 4);
            #endregion

            #region MultiLocalTransaction
            // The multicurrency header total and payment amount are money at scale 2.
            modelBuilder.Entity<Trx_MLocal_H>().Property(e => e.TotalTrxAmount).HasPrecision(17, 2);
            modelBuilder.Entity<Trx_MLocal_H>().Property(e => e.TrxPaymentAmount).HasPrecision(17, 2);
            // Trx_MLocal_D rates stay at scale 4. A rate copied from a TrxLocalD row (scale 17)
            // would lose every digit past the fourth decimal place.
            modelBuilder.Entity<Trx_MLocal_D>().Property(e => e.BNCondRate).HasPrecision(17, 4);
            modelBuilder.Entity<Trx_MLocal_D>().Property(e => e.SystemRate).HasPrecision(17, 4);
            modelBuilder.Entity<Trx_MLocal_D>().Property(e => e.TrxRate).HasPrecision(17, 4);
            modelBuilder.Entity<Trx_MLocal_D>().Property(e => e.QTY).HasPrecision(17, 2);
            #endregion

            #region BankNote
            // Bank-note quota quantity uses scale 4, finer than the scale-2 quantities used for
            // transaction details.
            modelBuilder.Entity<KuotaValas>().Property(e => e.QTY).HasPrecision(17, 4);
            #endregion

            #region One To One Relationship Local Transaction
            // WithRequiredPrincipal makes TrxLocalH the principal and its TrxLocalHStatus the
            // dependent. EF6 then uses the status row's primary key as the foreign key to the
            // header, so both rows share one key value. Because both ends are required,
            // SaveChanges throws when a header is saved without its status.
            modelBuilder.Entity<TrxLocalH>()
            .HasRequired(c1 => c1.TrxLocalHStatus)
            .WithRequiredPrincipal(c2 => c2.TrxLocalH);

            // Same shared-key pairing for the RefTrans header. The dependent side reaches it
            // through its TrxLocalH navigation.
            modelBuilder.Entity<TrxLocalHRefTrans>()
            .HasRequired(c1 => c1.TrxLocalHStatus)
            .WithRequiredPrincipal(c2 => c2.TrxLocalH);

            // The same required one-to-one, shared-key arrangement applies to the drop,
            // sent/receive, lent and office headers. Each header and its status must be added in
            // the same SaveChanges.
            modelBuilder.Entity<TrxBNDrop>()
            .HasRequired(c1 => c1.TrxBNDropStatus)
            .WithRequiredPrincipal(c2 => c2.Ref_TrxBNDrop);

            modelBuilder.Entity<TrxBN_SentReceive>()
            .HasRequired(c1 => c1.SentRecv_Status)
            .WithRequiredPrincipal(c2 => c2.Ref_TrxBNSentRecv);

            modelBuilder.Entity<TrxBN_Lent>()
            .HasRequired(c1 => c1.TrxBNLentStatus)
            .WithRequiredPrincipal(c2 => c2.Ref_TrxBNLent);

            modelBuilder.Entity<TrxBN_Office>()
            .HasRequired(c1 => c1.TrxBN_OFCStatus)
            .WithRequiredPrincipal(c2 => c2.Ref_TrxBNOFC);
            #endregion

            #region InternationalTransaction

            #region TAForm
            // Task assignment quantities, including Edited_QTY and the local IN and OUT counts,
            // are held at scale 2.
            modelBuilder.Entity<Trx_International_TaskAssignment_D>().Property(e => e.QTY).HasPrecision(17, 2);
            modelBuilder.Entity<Trx_International_TaskAssignment_D>().Property(e => e.Edited_QTY).HasPrecision(17, 2);
            modelBuilder.Entity<Trx_International_TaskAssignment_Transfer>().Property(e => e.QTY).HasPrecision(17, 2);
            modelBuilder.Entity<Trx_Local_TaskAssignment_D>().Property(e => e.QTY_IN).HasPrecision(17, 2);
            modelBuilder.Entity<Trx_Local_TaskAssignment_D>().Property(e => e.QTY_OUT).HasPrecision(17, 2);
            #endregion

            #region TrxCheckIn
            // Check-in quantities and received quantities share scale 2, so the two can be
            // compared exactly.
            modelBuilder.Entity<Trx_CheckIn_D>().Property(e => e.QTY).HasPrecision(17, 2);
            modelBuilder.Entity<Trx_CheckIn_D>().Property(e => e.Recv_QTY).HasPrecision(17, 2);
            #endregion

            #region TrxOverseas
            // Overseas details keep QTY at scale 2, Balance, Total and Fees at scale 4, and all
            // three rate columns at scale 17. Total allows 13 integer digits, while Rates allows
            // 19.
            modelBuilder.Entity<Trx_Overseas_D>().Property(e => e.QTY).HasPrecision(17, 2);
            modelBuilder.Entity<Trx_Overseas_D>().Property(e => e.Balance).HasPrecision(17, 4);
            modelBuilder.Entity<Trx_Overseas_D>().Property(e => e.Rates).HasPrecision(36, 17);
            modelBuilder.Entity<Trx_Overseas_D>().Property(e => e.System_Rates).HasPrecision(36, 17);
            modelBuilder.Entity<Trx_Overseas_D>().Property(e => e.Total).HasPrecision(17, 4);
            modelBuilder.Entity<Trx_Overseas_D>().Property(e => e.LastIDRRate).HasPrecision(36, 17);
            modelBuilder.Entity<Trx_Overseas_D>().Property(e => e.Fees).HasPrecision(17, 4);

            // The IDR rate recorded for a rate change uses the same 36,17 shape as the overseas
            // detail rates.
            modelBuilder.Entity<Trx_Overseas_ChangeRate>().Property(e => e.IDRRates).HasPrecision(36, 17);

            // The BC rows mirror Trx_Overseas_D's quantity and rate precisions and add Sub_Total
            // at scale 4.
            modelBuilder.Entity<Trx_Overseas_BC>().Property(e => e.QTY).HasPrecision(17, 2);
            modelBuilder.Entity<Trx_Overseas_BC>().Property(e => e.Rates).HasPrecision(36, 17);
            modelBuilder.Entity<Trx_Overseas_BC>().Property(e => e.System_Rates).HasPrecision(36, 17);
            modelBuilder.Entity<Trx_Overseas_BC>().Property(e => e.Total).HasPrecision(17, 4);
            modelBuilder.Entity<Trx_Overseas_BC>().Property(e => e.Sub_Total).HasPrecision(17, 4);
            modelBuilder.Entity<Trx_Overseas_BC>().Property(e => e.LastIDRRate).HasPrecision(36, 17);
            #endregion

            #region Remitance
            // Remittance quantities are decimal(36,17), unlike the scale-2 quantities elsewhere,
            // so fractional amounts with many places survive. Fees and totals stay at scale 4.
            modelBuilder.Entity<Trx_Remitance>().Property(e => e.Total_TrxAmount).HasPrecision(17, 4);
            modelBuilder.Entity<Trx_Remitance_D>().Property(e => e.QTY).HasPrecision(36, 17);
            modelBuilder.Entity<Trx_Remitance_D>().Property(e => e.Rates).HasPrecision(36, 17);
            modelBuilder.Entity<Trx_Remitance_D>().Property(e => e.Remitance_Fee).HasPrecision(17, 4);
            modelBuilder.Entity<Trx_Remitance_D>().Property(e => e.System_Rate).HasPrecision(36, 17);
            modelBuilder.Entity<Trx_Remitance_D>().Property(e => e.TotalAmount).HasPrecision(17, 4);
            modelBuilder.Entity<Trx_Remitance_D>().Property(e => e.System_Fee).HasPrecision(17, 4);

            // Executed quantity matches Trx_Remitance_D.QTY at 36,17, and the executed fee matches
            // Remitance_Fee at 17,4.
            modelBuilder.Entity<Trx_Remitance_Execution>().Property(e => e.Exec_QTY).HasPrecision(36, 17);
            modelBuilder.Entity<Trx_Remitance_Execution>().Property(e => e.Exec_FEE).HasPrecision(17, 4);
            #endregion

            #region AssigmentTransfer
            modelBuilder.Entity<Trx_International_TaskAssignment_Transfer>().Property(e => e.QTY).HasPrecision(17, 2);
            #endregion

            #region One To One Relationship International Transaction
            // Required one-to-one, shared-key links for the international headers. Each principal
            // here needs exactly one status row saved with it.
            modelBuilder.Entity<Trx_International_TaskAssignment>()
            .HasRequired(c1 => c1.TrxInternationalTaskAssignmentStatus)
            .WithRequiredPrincipal(c2 => c2.TrxInternationalTaskAssignment);

            modelBuilder.Entity<Trx_CheckIn>()
            .HasRequired(c1 => c1.TrxCheckIn_Status)
            .WithRequiredPrincipal(c2 => c2.TrxCheckIn);

            modelBuilder.Entity<Trx_Overseas>()
            .HasRequired(c1 => c1.TrxOverseas_Status)
            .WithRequiredPrincipal(c2 => c2.TrxOverseas);

            modelBuilder.Entity<Trx_Remitance>()
            .HasRequired(c1 => c1.TrxRemitance_Status)
            .WithRequiredPrincipal(c2 => c2.TrxRemitance);
            #endregion

            #endregion

            #endregion

            #region Trx_Fee
            // Amount, Rate and Total all use scale 4. Unlike most transaction rate columns, Rate
            // here keeps only four decimal places.
            modelBuilder.Entity<Trx_Fee>().Property(e => e.Amount).HasPrecision(17, 4);
            modelBuilder.Entity<Trx_Fee>().Property(e => e.Rate).HasPrecision(17, 4);
            modelBuilder.Entity<Trx_Fee>().Property(e => e.Total).HasPrecision(17, 4);

            // Barter fees use the same 17,4 shape for quantity, rate and total.
            modelBuilder.Entity<Trx_FeeBarter>().Property(e => e.QTY).HasPrecision(17, 4);
            modelBuilder.Entity<Trx_FeeBarter>().Property(e => e.Rate).HasPrecision(17, 4);
            modelBuilder.Entity<Trx_FeeBarter>().Property(e => e.Total).HasPrecision(17, 4);
            #endregion

            #region TrxCrossTransferBankNote
            // Cross-transfer quantities use scale 4.
            modelBuilder.Entity<Trx_CrossTransferBankNote>().Property(e => e.QTY).HasPrecision(17, 4);
            #endregion

            #region TrxCurrencyConvertion
            // QTY_FROM and QTY_TO are scale 4, while RATE is scale 17. For example, 100 units at
            // 0.12345678901234567 give 12.345678901234567, and only four of its decimals fit in
            // QTY_TO.
            modelBuilder.Entity<Trx_CurrencyConversion>().Property(e => e.QTY).HasPrecision(17, 4);
            modelBuilder.Entity<Trx_CurrencyConversion>().Property(e => e.FEE).HasPrecision(17, 4);
            modelBuilder.Entity<Trx_CurrencyConversion>().Property(e => e.QTY_FROM).HasPrecision(17, 4);
            modelBuilder.Entity<Trx_CurrencyConversion>().Property(e => e.QTY_TO).HasPrecision(17, 4);
            modelBuilder.Entity<Trx_CurrencyConversion>().Property(e => e.RATE).HasPrecision(36, 17);
            #endregion

            #region Special Amount decimal precision
            #region TrxBNDropReceiveHistory
            // Real received drop amounts are kept as money at scale 2.
            modelBuilder.Entity<TrxBNDropReceiveHistory>().Property(e => e.AmountReal).HasPrecision(17, 2);
            #endregion

            #region ChangeRateLog
            // Both the logged current and last rates use scale 4, as in CurrRate, not the scale-17
            // rates of the transaction tables.
            modelBuilder.Entity<ChangeRateLog>().Property(e => e.CurrentRate).HasPrecision(17, 4);
            modelBuilder.Entity<ChangeRateLog>().Property(e => e.LastRate).HasPrecision(17, 4);
            #endregion

            #region Stock Transaction
            // Stock detail quantities use scale 4, while both rate columns use scale 17.
            modelBuilder.Entity<Trx_StockD>().Property(e => e.QTY).HasPrecision(17, 4);
            modelBuilder.Entity<Trx_StockD>().Property(e => e.TrxRate).HasPrecision(36, 17);
            modelBuilder.Entity<Trx_StockD>().Property(e => e.Rate).HasPrecision(36, 17);
            #endregion

            #endregion

            #region TrxNoteMulti
            // Total shares Rate's decimal(36,17) rather than Amount's decimal(17,4), giving it 17
            // decimal places.
            modelBuilder.Entity<TrxNoteMulti>().Property(e => e.Amount).HasPrecision(17, 4);
            modelBuilder.Entity<TrxNoteMulti>().Property(e => e.Rate).HasPrecision(36, 17);
            modelBuilder.Entity<TrxNoteMulti>().Property(e => e.Total).HasPrecision(36, 17);
            #endregion

            #region TrxRemitance_Request
            // Requested quantity uses scale 4, while Rates keeps the 36,17 shape used for
            // remittance rates.
            modelBuilder.Entity<Trx_Remitance_Request>().Property(e => e.QTY).HasPrecision(17, 4);
            modelBuilder.Entity<Trx_Remitance_Request>().Property(e => e.Rates).HasPrecision(36, 17);
            #endregion

            #region Underlyings
            // The underlying input rate is fixed at decimal(17,4).
            modelBuilder.Entity<RateInput>().Property(e => e.RATE).HasPrecision(17, 4);
            #endregion

            #region Book Keeping
            // Scale 8 leaves 9 integer digits, so the largest storable DEBET or CREDIT is
            // 999,999,999.99999999.
            modelBuilder.Entity<BK_Journal>().Property(e => e.RATE).HasPrecision(17, 8);
            modelBuilder.Entity<BK_Journal>().Property(e => e.DEBET).HasPrecision(17, 8);
            modelBuilder.Entity<BK_Journal>().Property(e => e.CREDIT).HasPrecision(17, 8);
            modelBuilder.Entity<BK_Journal>().Property(e => e.COGS_RATE).HasPrecision(17, 8);
            // The COGS total uses scale 5, giving 12 integer digits (up to 999,999,999,999.99999),
            // more headroom than DEBET and CREDIT.
            modelBuilder.Entity<BK_Journal>().Property(e => e.COGS_TOTAL_AMOUNT).HasPrecision(17, 5);
            
            // BK_Journal_BB's RATE matches BK_Journal's scale 8, but its TOTAL uses scale 4 with
            // 13 integer digits.
            modelBuilder.Entity<BK_Journal_BB>().Property(e => e.RATE).HasPrecision(17, 8);
            modelBuilder.Entity<BK_Journal_BB>().Property(e => e.TOTAL).HasPrecision(17, 4);
            #endregion
        }

    }
}
