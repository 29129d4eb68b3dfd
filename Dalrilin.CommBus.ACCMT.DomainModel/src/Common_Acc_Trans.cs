/*
 * Holds text templates for transaction descriptions, one per kind of posting. They cover office
 * drops, adjustments, balancing, bank note loans, sales and purchases, We Buy and We Sell, payment
 * receipts and orders, teller cash drawers, voids, agent trades, remittance legs, carrier
 * transfers, petty cash and commission fees. Each is a .NET composite format string with numbered
 * {n} slots, so a formatting call must pass at least one more argument than the highest index or
 * it throws FormatException. The fields are static but neither const nor readonly, so an
 * assignment anywhere changes the text for every later caller in the process.
 */
#region NAMESPACES
#endregion

namespace Dalrilin.CommBus.ACCMT.DomainModel
{
    public static class Common_Acc_Trans
    {
        /// <summary>
        /// Takes two arguments, origin then destination (dari {0} ke {1});
        /// String.Format(OfficeDropBN_Desc, "A", "B") gives "Dropping Bank Note dari A ke B". The
        /// partial receipt and reject variants below keep the same two slots in the same order.
        /// </summary>
        public static string OfficeDropBN_Desc = "Dropping Bank Note dari {0} ke {1}";
        public static string OfficeDropBNTerimaSebagian_Desc = "(Terima Sebagian Dropping) Bank Note dari {0} ke {1}";
        public static string OfficeRejectDropBN_Desc = "Reject Dropping Bank Note dari {0} ke {1}";
        /// <summary>
        /// Takes two arguments joined by a hyphen; the next field adds a third slot, so swapping
        /// one for the other changes how many arguments the caller must pass.
        /// </summary>
        public static string OfficeBN_Adjustment_Desc = "Adjustment {0} - {1}";
        public static string Office_Adjustment_Desc = "Adjustment {0} {1} - {2}";
        /// <summary>
        /// Takes three arguments, the first printed before the word Rupiah; the hutang piutang
        /// variant on the next line drops that slot and takes two.
        /// </summary>
        public static string Office_Balancing_Desc = "Balancing {0} Rupiah - {1} dengan {2}";
        public static string Office_HPBalancing_Desc = "Balancing Hutang Piutang Rupiah - {0} dengan {1}";
        /// <summary>
        /// Takes four arguments; the HP variant on the next line has the same text as
        /// Office_HPBalancing_Desc and takes two.
        /// </summary>
        public static string CashBankPosting_Desc = "Balancing {0} - {1} Rupiah - {2} dengan {3}";
        public static string CashBankPostingHP_Desc = "Balancing Hutang Piutang Rupiah - {0} dengan {1}";
        /// <summary>
        /// Takes three arguments: {0} after Bank Note, the lender after dari, the receiver after
        /// kepada. The Customer variant keeps the same order.
        /// </summary>
        public static string OfficeBNLoan_Desc = "Peminjaman Bank Note {0} - dari {1} kepada {2}";
        public static string OfficeBNLoanCustomer_Desc = "Peminjaman Bank Note Customer {0} - dari {1} kepada {2}";
        /// <summary>
        /// Sale and purchase texts come in two shapes: the plain and HP variants take three
        /// arguments, and the BA (bank account) variants take two.
        /// </summary>
        public static string OfficeBNSell_Desc = "Penjualan Bank Note {0} - {1} dengan {2}";
        public static string OfficeBNSellHP_Desc = "Hutang Piutang Valas Penjualan Bank Note {0} - {1} dengan {2}";
        public static string OfficeBNSellBA_Desc = "Penjualan Bank Note dengan Bank Account {0} - {1}";
        public static string OfficeBNBuy_Desc = "Pembelian Bank Note {0} - {1} dengan {2}";
        public static string OfficeBNBuyHP_Desc = "Hutang Piutang Valas Pembelian Bank Note {0} - {1} dengan {2}";
        public static string OfficeBNBuyBA_Desc = "Pembelian Bank Note dengan Bank Account {0} - {1}";
        /// <summary>
        /// The IDR versions take two arguments, and the HP versions below take three with {0}
        /// placed right after Hutang Piutang. All four end with a space, which carries into the
        /// formatted text.
        /// </summary>
        public static string WeBuyHPIDR_Desc = "Hutang Piutang Rupiah transaksi We Buy dari {0} ke {1} ";
        public static string WeSellHPIDR_Desc = "Hutang Piutang Rupiah transaksi We Sell dari {0} ke {1} ";
        public static string WeBuyHP_Desc = "Hutang Piutang {0} transaksi We Buy dari {1} ke {2} ";
        public static string WeSellHP_Desc = "Hutang Piutang {0} transaksi We Sell dari {1} ke {2} ";
        /// <summary>
        /// Takes two arguments; the Acc variants add a third for the account number printed after
        /// no rekening. These also end with a space.
        /// </summary>
        public static string WeBuyBA_Desc = "Transaksi We Buy Bank Account dari {0} dengan nasabah {1} ";
        public static string WeBuyBAAcc_Desc = "Transaksi We Buy Bank Account dari {0} dengan nasabah {1} - no rekening : {2} ";
        public static string WeSellBA_Desc = "Transaksi We Sell Bank Account dari {0} dengan nasabah {1} ";
        public static string WeSellBAAcc_Desc = "Transaksi We Sell Bank Account dari {0} dengan nasabah {1} - no rekening : {2} ";
        /// <summary>
        /// Each takes three arguments, the first after Bank Note and set off from the rest by a
        /// comma.
        /// </summary>
        public static string WESellBN_Desc = "Transaksi We Sell dengan Penjualan Bank Note {0}, {1} dengan {2}";
        public static string WEBuyBN_Desc = "Transaksi We Buy dengan Pembelian Bank Note {0}, {1} dengan {2}";
        /// <summary>
        /// Transfer receipt texts: the HP one takes four arguments and the BA one three; in both
        /// the payer comes after dari.
        /// </summary>
        public static string PayRecvTransferHP_Desc = "Hutang Piutang Rupiah - {0} {1} Menerima pembayaran transfer dari {2} {3}";
        /// <summary>
        /// Cash receipt texts take five arguments, with {4} after Payment Receive; the CashOnly
        /// variants take four and end with di {3}.
        /// </summary>
        public static string PayRecvCashHP_Desc = "Hutang Piutang Rupiah - {0} Menerima pembayaran tunai dari {1} - Transaksi We Sell {2} {3} - Payment Receive {4}";
        public static string PayRecvCashOnlyHP_Desc = "Hutang Piutang Rupiah - {0} Menerima pembayaran tunai dari {1} - Payment Receive {2} di {3}";
        public static string PayRecvTransferBA_Desc = "Bank Account {0} - {1} Menerima pembayaran transfer dari {2}";
        public static string PayRecvCashBN_Desc = "Bank Note Rupiah - {0} Menerima pembayaran tunai dari {1} - Transaksi We Sell {2} {3} - Payment Receive {4}";
        public static string PayRecvCashOnlyBN_Desc = "Bank Note Rupiah - {0} Menerima pembayaran tunai dari {1} - Payment Receive {2} di {3}";

        /// <summary>
        /// Payment order texts follow the receipt ones, with ke (to) in place of dari: cash
        /// variants take five arguments and CashOnly ones four, in the same slot positions.
        /// </summary>
        public static string PayOrderCashBN_Desc = "Bank Note Rupiah - {0} Pembayaran tunai ke {1} - Transaksi We Buy {2} {3} - Payment Order {4}";
        public static string PayOrderCashOnlyBN_Desc = "Bank Note Rupiah - {0} Pembayaran tunai ke {1} - Payment Order {2} di {3}";
        public static string PayOrderCashHP_Desc = "Hutang Piutang Rupiah - {0} Pembayaran tunai ke {1} - Transaksi We Buy {2} {3} - Payment Order {4}";
        public static string PayOrderCashHPOnly_Desc = "Hutang Piutang Rupiah - {0} Pembayaran tunai ke {1} - Payment Order {2} di {3}";

        /// <summary>
        /// Takes three arguments: {0} after Hutang Piutang or Bank Note, then the source after dari
        /// and the destination after ke. The neighbouring handover and receipt texts share this
        /// layout.
        /// </summary>
        public static string WeSellPenyerahanHP_Desc = "Hutang Piutang {0} We Sell - Penyerahan Bank Note dari {1} ke {2}";
        public static string WESellPenyerahanBN_Desc = "Transaksi We Sell dengan Penyerahan Bank Note {0} dari {1} ke {2}";
        public static string PayOrderTransferHP_Desc = "Hutang Piutang Rupiah - {0} {1} Memberikan pembayaran dengan transfer ke {2} {3}";
        public static string PayOrderTransferBA_Desc = "Bank Account {0} - {1} Memberikan pembayaran transfer ke {2}";
        public static string WeBuyPenerimaanHP_Desc = "Hutang Piutang {0} We Buy - Penerimaan Bank Note dari {1} ke {2}";
        /// <summary>
        /// Adjustment texts take a fourth argument printed after sejumlah. For example,
        /// String.Format(WeBuyPenerimaanBN_Desc, "A", "B", "C", "10") ends with "dengan C sejumlah
        /// 10".
        /// </summary>
        public static string WeBuyPenerimaanHPNew_Desc = "Penyesuaian Hutang Piutang {0} We Buy - Penerimaan Bank Note dari {1} ke {2} sejumlah {3}";
        public static string WeBuyPenerimaanHPAdjust_Desc = "Hutang Piutang {0} We Buy - Penyesuaian Selisih Penerimaan Bank Note dari {1} ke {2} sejumlah {3}";
        /// <summary>
        /// The HP cancellation text takes three arguments, while its BN counterpart three lines
        /// below takes four, with the amount last.
        /// </summary>
        public static string WeBuyTidakTerimaHP_Desc = "Hutang Piutang {0} We Buy - Batal Penerimaan Bank Note dari {1} ke {2}";
        public static string WeBuyPenerimaanBN_Desc = "Penyesuaian Transaksi We Buy dengan Pembelian Bank Note {0}, {1} dengan {2} sejumlah {3}";
        public static string WeBuyPenerimaanBNAdjust_Desc = "Transaksi We Buy dengan Penyesuaian Selisih Penerimaan Bank Note {0} dari {1} ke {2} sejumlah {3}";
        public static string WeBuyTidakTerimaBN_Desc = "Transaksi We Buy, Batal Penerimaan Bank Note {0} dari {1} ke {2} sejumlah {3}";
        public static string WeBuyPenerimaanHPIDR_Desc = "Penyesuaian Penerimaan Bank Note - Hutang Piutang Rupiah transaksi We Buy dari {0} ke {1} sejumlah {3}";
        /// <summary>
        /// Takes three arguments, with the amount in {2}.
        /// </summary>
        public static string WeBuyPenerimaanHPIDRAdjust_Desc = "Penyesuaian Selisih Penerimaan Bank Note  - Hutang Piutang Rupiah transaksi We Buy dari {0} ke {1} sejumlah {2}";

        /// <summary>
        /// Teller cash drawer texts. The first takes two arguments (cashier, amount) and the two
        /// bank note texts take three (teller, cashier, amount). The amount always follows a fixed
        /// Rp. prefix.
        /// </summary>
        public static string CashDrawerHutang_Desc = "Pengajuan Hutang Piutang Teller ke Cashier IDR {0} sejumlah Rp.{1}";
        public static string CashDrawerHutangBN_Desc = "Pengajuan Bank Note IDR - Teller : {0} ke Cashier IDR {1} sejumlah Rp.{2}";
        public static string CashDrawerPiutangBN_Desc = "Pengembalian Bank Note IDR - Teller : {0} ke ke Cashier IDR {1} sejumlah Rp.{2}";
        /// <summary>
        /// Takes three arguments, with the transaction code last, after Kode Transaksi.
        /// </summary>
        public static string VoidTrans_Desc = "Pembatalan Transaksi Oleh {0} {1} dengan Kode Transaksi : {2}";
        /// <summary>
        /// Takes three arguments: {0} after Bank Note, then source and destination. The Local
        /// variant on the next line omits the word Overseas.
        /// </summary>
        public static string CheckOutBN_Desc = "Check Out Bank Note {0} Overseas - Penyerahan Bank Note dari {1} ke {2}";
        public static string LocalCheckOutBN_Desc = "Check Out Bank Note {0} - Penyerahan Bank Note dari {1} ke {2}";

        /// <summary>
        /// Agent buy texts take three arguments in the order agent, what is bought, amount; the TT
        /// ones add a fourth for the fee. Each names its leg as Base Currency or Transaction
        /// Currency, and the Local variants print BN instead of Overseas.
        /// </summary>
        public static string InternationalAgent_BuyBase_Desc = "Agent {0} Buy {1} Overseas sejumlah {2} - Base Currency";
        public static string InternationalAgent_BuyBaseLocal_Desc = "Agent {0} Buy {1} BN sejumlah {2} - Base Currency";
        public static string InternationalAgent_BuyTTBase_Desc = "Agent {0} Buy TT {1} Overseas sejumlah {2} dengan Fee {3} - Base Currency";
        public static string InternationalAgent_BuyTrans_Desc = "Agent {0} Buy {1} Overseas sejumlah {2} - Transaction Currency";
        public static string InternationalAgent_BuyTransLocal_Desc = "Agent {0} Buy {1} BN sejumlah {2} - Transaction Currency";
        public static string InternationalAgent_BuyTTTrans_Desc = "Agent {0} Buy {1} Overseas sejumlah {2} dengan Fee {3} - Transaction Currency";
        /// <summary>
        /// Takes two arguments: the fee, then the transaction after dari transaksi.
        /// </summary>
        public static string InternationalAgent_BuyFeeTT_Desc = "Buy TT Fee : {0} dari transaksi {1}";
        /// <summary>
        /// The sell-side texts repeat the buy texts above with the same slot counts and order.
        /// </summary>
        public static string InternationalAgent_SellBase_Desc = "Agent {0} Sell {1} Overseas sejumlah {2} - Base Currency";
        public static string InternationalAgent_SellBaseLocal_Desc = "Agent {0} Sell {1} BN sejumlah {2} - Base Currency";
        public static string InternationalAgent_SellTTBase_Desc = "Agent {0} Sell TT {1} Overseas sejumlah {2} dengan Fee {3} - Base Currency";
        public static string InternationalAgent_SellTrans_Desc = "Agent {0} Sell {1} Overseas sejumlah {2} - Transaction Currency";
        public static string InternationalAgent_SellTransLocal_Desc = "Agent {0} Sell {1} BN sejumlah {2} - Transaction Currency";
        public static string InternationalAgent_SellTTTrans_Desc = "Agent {0} Sell {1} Overseas sejumlah {2} dengan Fee {3} - Transaction Currency";
        public static string InternationalAgent_SellFeeTT_Desc = "Sell TT Fee : {0} dari transaksi {1}";

        /// <summary>
        /// Drop texts take four arguments. The VOID copies keep the same slots, so one argument
        /// list formats both. The VOID BN text begins with a space, which stays in the output.
        /// </summary>
        public static string InternationalAgent_DropBN_Desc = "Valas Otw {0} Drop Bank Note {1} To Agent {2} Overseas sejumlah {3}";
        public static string InternationalAgent_DropHP_Desc = "Hutang Piutang {0} dengan Agent {1} - Transaksi Drop Bank Note {2} sejumlah {3}";
        public static string InternationalAgent_DropBN_DescVoid = " VOID Valas Otw {0} Drop Bank Note {1} To Agent {2} Overseas sejumlah {3}";
        public static string InternationalAgent_DropHP_DescVoid = "VOID Hutang Piutang {0} dengan Agent {1} - Transaksi Drop Bank Note {2} sejumlah {3}";

        /// <summary>
        /// Collect texts follow the drop pattern: four arguments each, and the VOID variants reuse
        /// the same slot order.
        /// </summary>
        public static string InternationalAgent_CollectBN_Desc = "Valas Otw {0} Collect Bank Note {1} From Agent {2} Overseas sejumlah {3}";
        public static string InternationalAgent_CollectHP_Desc = "Hutang Piutang {0} dengan Agent {1} - Transaksi Collect Bank Note {2} sejumlah {3}";
        public static string InternationalAgent_CollectBN_DescVoid = "VOID Valas Otw {0} Collect Bank Note {1} From Agent {2} Overseas sejumlah {3}";
        public static string InternationalAgent_CollectHP_DescVoid = "VOID Hutang Piutang {0} dengan Agent {1} - Transaksi Collect Bank Note {2} sejumlah {3}";

        /// <summary>
        /// Takes five arguments, with the source agent in {1} and the destination agent in {2}; the
        /// adjust text on the next line takes four.
        /// </summary>
        public static string InternationalAgent_TransferHP_Desc = "Hutang Piutang {0} dari Agent {1} ke Agent {2} - Transaksi Transfer Bank Note {3} sejumlah {4}";
        public static string InternationalAgent_AdjustHP_Desc = "Hutang Piutang {0} dengan Agent {1} - Transaksi Adjust Bank Note {2} sejumlah {3}";

        /// <summary>
        /// Takes four arguments, the first after Valas Otw:.
        /// </summary>
        public static string InternationalAgent_CheckInBN_Desc = "Bank Note Check In dari Valas Otw: {0} dengan {1} - Transaksi Check In Bank Note {2} sejumlah {3}";

        /// <summary>
        /// Remittance new order texts: the HPIDR variants take four arguments with the IDR amount
        /// last, and the Trans Currency ones take three (customer, what is bought or sold, amount).
        /// </summary>
        public static string Remitance_NewOrderBuyHPIDR_Desc = "Customer: {0} [REMITANCE] New Order - Buy {1} sejumlah {2} dengan Hutang Piutang IDR sejumlah {3}";
        public static string Remitance_NewOrderBuy_Desc = "Customer: {0} [REMITANCE] New Order - Buy {1} sejumlah {2} - Trans Currency";
        /// <summary>
        /// Remittance fee texts take two arguments, the fee then the transaction, like the agent TT
        /// fee texts.
        /// </summary>
        public static string Remitance_NewOrderBuyFee_Desc = "[REMITANCE] New Order - Buy, Fee : {0} dari transaksi {1}";
        public static string Remitance_NewOrderSellHPIDR_Desc = "Customer: {0} [REMITANCE] New Order - Sell {1} sejumlah {2} dengan Hutang Piutang IDR sejumlah {3}";
        public static string Remitance_NewOrderSell_Desc = "Customer: {0} [REMITANCE] New Order - Sell {1} sejumlah {2} - Trans Currency";
        /// <summary>
        /// Takes three arguments; the VOID text on the next line takes four, with {1} directly
        /// after [REMITANCE].
        /// </summary>
        public static string Remitance_NewOrderExeHo_Desc = "Customer: {0} [REMITANCE] EXE HO {1} sejumlah {2} - Trans Currency";
        public static string Remitance_VoidHPIDR_Desc = "VOID TRANSACTION Customer: {0} [REMITANCE] {1} sejumlah {2} dengan Hutang Piutang IDR sejumlah {3}";
        public static string Remitance_NewOrderSellFee_Desc = "[REMITANCE] New Order - Sell, Fee : {0} dari transaksi {1}";

        /// <summary>
        /// Execution texts come in triples: a [CUSTOMER - HO] hutang piutang line, a TT line for
        /// the other leg, and a fee line. The two hutang piutang lines take four arguments
        /// (customer, agent or partner, currency, amount) and end with a space; the fee line takes
        /// two.
        /// </summary>
        public static string Remitance_HPExecBaseSell_Desc = "[HUTANG PIUTANG] [CUSTOMER - HO] Customer: {0} [REMITANCE] Execution Sell Base Currency Agent {1} dengan Mata Uang :{2} sejumlah {3} ";
        public static string Remitance_HPTTExecBaseSell_Desc = "[HUTANG PIUTANG TT] [HO - AGENT] Customer: {0} [REMITANCE] Execution Sell Base Currency Agent {1} dengan Mata Uang :{2} sejumlah {3} ";
        public static string Remitance_ExecBaseSellFee_Desc = "[REMITANCE] [CUSTOMER - HO] Execution Sell Base Currency Agent , Fee : {0} dari transaksi {1}";

        /// <summary>
        /// Buy-side base currency triple, with the same slot layout as the sell triple above.
        /// </summary>
        public static string Remitance_HPExecBaseBuy_Desc = "[HUTANG PIUTANG] [CUSTOMER - HO]  Customer: {0} [REMITANCE] Execution Buy Base Currency Agent {1} dengan Mata Uang :{2} sejumlah {3} ";
        public static string Remitance_HPTTExecBaseBuy_Desc = "[HUTANG PIUTANG TT] [HO - AGENT] Customer: {0} [REMITANCE] Execution Buy Base Currency Agent {1} dengan Mata Uang :{2} sejumlah {3} ";
        public static string Remitance_ExecBaseBuyFee_Desc = "[REMITANCE] [CUSTOMER - HO]  Execution Buy Base Currency Agent , Fee : {0} dari transaksi {1}";

        /// <summary>
        /// Valas execution triples. Unlike the base currency triples, both hutang piutang lines
        /// here are tagged TT: one [CUSTOMER - HO] and one [HO - AGENT].
        /// </summary>
        public static string Remitance_HPTTExecValasSell_Desc = "[HUTANG PIUTANG TT] [CUSTOMER - HO] Customer: {0} [REMITANCE] Execution Sell Valas Agent {1} dengan Mata Uang :{2} sejumlah {3} ";
        public static string Remitance_HPTTExecValasSell2_Desc = "[HUTANG PIUTANG TT] [HO - AGENT] Customer: {0} [REMITANCE] Execution Sell Valas Agent {1} dengan Mata Uang :{2} sejumlah {3} ";
        public static string Remitance_ExecValasSellFee_Desc = "[REMITANCE] [CUSTOMER - HO] Execution Sell Valas Agent , Fee : {0} dari transaksi {1}";

        public static string Remitance_HPTTExecValasBuy_Desc = "[HUTANG PIUTANG TT] [CUSTOMER - HO] Customer: {0} [REMITANCE] Execution Buy Valas Agent {1} dengan Mata Uang :{2} sejumlah {3} ";
        public static string Remitance_HPTTExecValasBuy2_Desc = "[HUTANG PIUTANG TT] [HO - AGENT] Customer: {0} [REMITANCE] Execution Buy Valas Agent {1} dengan Mata Uang :{2} sejumlah {3} ";
        public static string Remitance_ExecValasBuyFee_Desc = "[REMITANCE] [CUSTOMER - HO] Execution Buy Valas Agent , Fee : {0} dari transaksi {1}";

        /// <summary>
        /// Customer partner triples use the same four-argument layout, with {1} naming the customer
        /// partner instead of an agent.
        /// </summary>
        public static string Remitance_HPTTExecValasPartnerSell_Desc = "[HUTANG PIUTANG TT] [CUSTOMER - HO] Customer: {0} [REMITANCE] Execution Sell Valas ke Customer partner {1} dengan Mata Uang :{2} sejumlah {3} ";
        public static string Remitance_HPTTExecValasPartnerSell2_Desc = "[HUTANG PIUTANG TT] [HO - CUSTOMER ] Customer: {0} [REMITANCE] Execution Sell Valas ke Customer partner {1} dengan Mata Uang :{2} sejumlah {3} ";
        public static string Remitance_ExecValasPartnerSellFee_Desc = "[REMITANCE] [CUSTOMER - HO] Execution Sell Valas Customer Partner , Fee : {0} dari transaksi {1}";

        public static string Remitance_HPTTExecValasPartnerBuy_Desc = "[HUTANG PIUTANG TT] [CUSTOMER - HO] Customer: {0} [REMITANCE] Execution Buy Valas ke Customer Partner {1} dengan Mata Uang :{2} sejumlah {3} ";
        public static string Remitance_HPTTExecValasPartnerBuy2_Desc = "[HUTANG PIUTANG TT] [HO - CUSTOMER PARTNER] Customer: {0} [REMITANCE] Execution Buy Valas ke Customer Partner {1} dengan Mata Uang :{2} sejumlah {3} ";
        public static string Remitance_ExecValasPartnerBuyFee_Desc = "[REMITANCE] [CUSTOMER - HO] Execution Buy Valas Customer Partner , Fee : {0} dari transaksi {1}";

        /// <summary>
        /// Cabang triples put CABANG in place of HO in the bracket tags. The sell fee text still
        /// reads [CUSTOMER - HO] while the buy fee text reads [CUSTOMER - CABANG], so the tag in
        /// the output depends on which field is chosen.
        /// </summary>
        public static string Remitance_HPTTExecValasPartnerSellCabang_Desc = "[HUTANG PIUTANG TT] [CUSTOMER - CABANG] Customer: {0} [REMITANCE] Execution Sell Valas ke Customer partner {1} dengan Mata Uang :{2} sejumlah {3} ";
        public static string Remitance_HPTTExecValasPartnerSell2Cabang_Desc = "[HUTANG PIUTANG TT] [CABANG - CUSTOMER ] Customer: {0} [REMITANCE] Execution Sell Valas ke Customer partner {1} dengan Mata Uang :{2} sejumlah {3} ";
        public static string Remitance_ExecValasPartnerSellFeeCabang_Desc = "[REMITANCE] [CUSTOMER - HO] Execution Sell Valas Customer Partner , Fee : {0} dari transaksi {1}";

        public static string Remitance_HPTTExecValasPartnerBuyCabang_Desc = "[HUTANG PIUTANG TT] [CUSTOMER - CABANG] Customer: {0} [REMITANCE] Execution Buy Valas ke Customer Partner {1} dengan Mata Uang :{2} sejumlah {3} ";
        public static string Remitance_HPTTExecValasPartnerBuy2Cabang_Desc = "[HUTANG PIUTANG TT] [CABANG - CUSTOMER PARTNER] Customer: {0} [REMITANCE] Execution Buy Valas ke Customer Partner {1} dengan Mata Uang :{2} sejumlah {3} ";
        public static string Remitance_ExecValasPartnerBuyFeeCabang_Desc = "[REMITANCE] [CUSTOMER - CABANG] Execution Buy Valas Customer Partner , Fee : {0} dari transaksi {1}";

        /// <summary>
        /// Carrier flows have just two fields per side, a hutang piutang line and a fee line, with
        /// {1} naming the Valas Otw.
        /// </summary>
        public static string Remitance_HPTTExecValasCarrierSell_Desc = "[HUTANG PIUTANG TT] [CUSTOMER - HO] Customer: {0} [REMITANCE] Execution Sell Valas Ke Valas Otw {1} dengan Mata Uang :{2} sejumlah {3} ";       
        public static string Remitance_ExecValasCarrierSellFee_Desc = "[REMITANCE] [CUSTOMER - HO] Execution Sell Valas ke Valas Otw , Fee : {0} dari transaksi {1}";

        public static string Remitance_HPTTExecValasCarrierBuy_Desc = "[HUTANG PIUTANG TT] [CUSTOMER - HO] Customer: {0} [REMITANCE] Execution BUY Valas Ke Valas Otw {1} dengan Mata Uang :{2} sejumlah {3} ";        
        public static string Remitance_ExecValasCarrierBuyFee_Desc = "[REMITANCE] [CUSTOMER - HO] Execution BUY Valas ke Valas Otw , Fee : {0} dari transaksi {1}";

        /// <summary>
        /// Takes four arguments, the first after Valas Otw:, like the check in text.
        /// </summary>
        public static string InternationalCarrier_TransferBN_Desc = "Bank Note Transfer dari Valas Otw: {0} dengan {1} - Transaksi Transfer Bank Note {2} sejumlah {3}";

        /// <summary>
        /// Takes three arguments: the first two separated by a space, the third after a hyphen.
        /// </summary>
        public static string Office_PettyCash_Desc = "Kas Kecil {0} {1} - {2}";

        //COMM
        public static string FeeIdr = "FEE IDR {0}";
        /// <summary>
        /// These texts are upper case. FeeValas takes two arguments and FeeIdr above takes one.
        /// </summary>
        public static string FeeValas = "FEE VALAS {0} {1}";
        /// <summary>
        /// Stock texts take two arguments: the item, then the other party after DARI for receipt or
        /// KE for handover.
        /// </summary>
        public static string TrxStockReceive = "PENERIMAAN STOCK {0} DARI {1}";
        public static string TrxStockSent = "PENYERAHAN STOCK {0} KE {1}";
        /// <summary>
        /// Execution texts take two arguments. TrxBCExecution_ differs from TrxBCExecution only by
        /// leaving out KE, so String.Format(TrxBCExecution_, "A", "B") gives "EKSEKUSI BC DARI A
        /// B".
        /// </summary>
        public static string TrxFeeBarterExecution = "EKSEKUSI FEE BARTER {0} KE {1}";
        public static string TrxBCExecution = "EKSEKUSI BC DARI {0} KE {1}";
        public static string TrxBCExecution_ = "EKSEKUSI BC DARI {0} {1}";
        /// <summary>
        /// Takes two arguments, the source then the target after KE.
        /// </summary>
        public static string TRX_OV_BC = "PENUKARAN BC {0} KE {1}";
    }
}
