/*
 * Builds office stock summaries for foreign-currency accounts by grouping office transaction rows
 * by status code (Reconciled, MIDownload, WillIn, WillOut) and combining the amounts into balance
 * fields. The single-account method reads the account's own rows and, when a matching account in
 * the IDRKurs currency exists, that account's counterpart rows, filling both the currency fields
 * and the IDR fields. The list method calls Get_SP_OfficeTransStock once and then filters that one
 * result set in memory for each account. In the list method, the filtering depends on two flags
 * and on lists of transaction type codes.
 */
using Dalrilin.BLL;
using Dalrilin.CommBus.ACCMT.BLL.Interface;
using Dalrilin.CommBus.ACCMT.DAL.Interface;
using Dalrilin.CommBus.ACCMT.DomainModel;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Dalrilin.CommBus.ACCMT.BLL
{
    public partial class AccountTransactionService : PagingService, IAccountTransService
    {
        /// <summary>
        /// Function for Get Saldo My Office
        /// </summary>
        /// <param name="BNAccValas">untuk mendapatkan account</param>
        /// <param name="IDRKurs">untuk mendapatkan rate</param>
        /// <returns></returns>
        public MyOfficeStockNTransaction GetMyOfficeStockNTransaction(Master_Account BNAccValas, string IDRKurs)
        {
            // Stays null when no account of the same CIF and account type exists in the IDRKurs
            // currency; the IDR fields below then stay zero.
            Master_Account msAcc;

            // A null BNAccValas throws here, because its properties are read before any check.
            msAcc = m_MasterAccRepository.GetAccForAccountType(BNAccValas.CIFNumber, IDRKurs, BNAccValas.Acc_Type.AccType_Code);

            if (msAcc == null)
            {
                if (BNAccValas.Cif_Reg.CounterPart.CounterPart_Type.CounterPartType_Code == "001" || BNAccValas.Cif_Reg.CounterPart.CounterPart_Type.CounterPartType_Code == "002")
                {
                }
            }

            MyOfficeStockNTransaction myofcstocktrans = new MyOfficeStockNTransaction();

            myofcstocktrans.Curr_Code = BNAccValas.Currency_Code;
            // Rows are looked up by the account's Id. Each status query below uses DefaultIfEmpty,
            // so a status with no row yields zero instead of throwing.
            List<MyOfficeTransStock> listofcstocktemp = m_ACCTransRepository.GetAccTransBalanceByStatus_QP(BNAccValas.Id);
            // Each status query takes the Mutation_Account of only the first matching row and does
            // not sum. If the repository returns several rows with the same status, the later rows
            // are ignored.
            decimal current_balance = listofcstocktemp.Where(x => x.Status.Equals((short)Rdm.ValasMovement.OfficeTransactionStatus.Reconciled)).Select(x => x.Mutation_Account).DefaultIfEmpty(decimal.Zero).FirstOrDefault();
            decimal plus_current_balance = listofcstocktemp.Where(x => x.Status.Equals((short)Rdm.ValasMovement.OfficeTransactionStatus.MIDownload)).Select(x => x.Mutation_Account).DefaultIfEmpty(decimal.Zero).FirstOrDefault();
            decimal will_in = listofcstocktemp.Where(x => x.Status.Equals((short)Rdm.ValasMovement.OfficeTransactionStatus.WillIn)).Select(x => x.Mutation_Account).DefaultIfEmpty(decimal.Zero).FirstOrDefault();
            decimal will_out = listofcstocktemp.Where(x => x.Status.Equals((short)Rdm.ValasMovement.OfficeTransactionStatus.WillOut)).Select(x => x.Mutation_Account).DefaultIfEmpty(decimal.Zero).FirstOrDefault();
            // Example: Reconciled 50, MIDownload 100 and WillIn 20 give Current_Balance 170. The
            // WillOut amount is not subtracted here; it is stored on its own.
            myofcstocktrans.Current_Balance = plus_current_balance + current_balance + will_in;
            // Will_In_Current_Balance receives the WillOut amount, and Will_Out_Current_Balance
            // receives the Reconciled amount. Callers read these fields with that mapping.
            myofcstocktrans.Will_In_Current_Balance = will_out;
            myofcstocktrans.Will_Out_Current_Balance = current_balance;

            // The IDR values start at zero so the totals below can still be computed when there is
            // no IDR account or no IDR rows.
            decimal current_balance_idr = 0;
            decimal plus_current_balance_idr = 0;
            decimal will_in_idr = 0;
            decimal will_out_idr = 0;

            if (null != msAcc)
            {
                // The rows are queried by the IDR account's counterpart code rather than by an
                // account Id, so they cover that counterpart's rows in the IDRKurs currency.
                List<MyOfficeTransStock> listofcstock = m_ACCTransRepository.GetOfficeTransStockbyKurs_QP(IDRKurs, msAcc.Cif_Reg.CounterPart.CP_Code);
                // A null list leaves all four IDR values at zero.
                if (null != listofcstock)
                {
                    current_balance_idr = listofcstock.Where(x => x.Status.Equals((short)Rdm.ValasMovement.OfficeTransactionStatus.Reconciled)).Select(x => x.Mutation_Account).DefaultIfEmpty(decimal.Zero).FirstOrDefault();
                    plus_current_balance_idr = listofcstock.Where(x => x.Status.Equals((short)Rdm.ValasMovement.OfficeTransactionStatus.MIDownload)).Select(x => x.Mutation_Account).DefaultIfEmpty(decimal.Zero).FirstOrDefault();
                    will_in_idr = listofcstock.Where(x => x.Status.Equals((short)Rdm.ValasMovement.OfficeTransactionStatus.WillIn)).Select(x => x.Mutation_Account).DefaultIfEmpty(decimal.Zero).FirstOrDefault();
                    will_out_idr = listofcstock.Where(x => x.Status.Equals((short)Rdm.ValasMovement.OfficeTransactionStatus.WillOut)).Select(x => x.Mutation_Account).DefaultIfEmpty(decimal.Zero).FirstOrDefault();
                }
            }
            // This uses the same formula as Current_Balance. With no IDR account both IDR fields
            // end at zero, and no Will_Out IDR field is set.
            myofcstocktrans.Current_Balance_IDR = plus_current_balance_idr + current_balance_idr + will_in_idr;
            myofcstocktrans.Will_In_Current_Balance_IDR = will_out_idr;

            return myofcstocktrans;
        }

        /// <summary>
        /// Function for Get Saldo My Office (List Version)
        /// </summary>
        /// <param name="BNAccValas">untuk mendapatkan daftar account</param>
        /// <param name="IsCustomerTransOnly">hanya transaksi customer</param>
        /// <param name="IsOfficeBuySellTransOnly">termasuk transaksi jual beli office</param>
        /// <returns></returns>
        public List<MyOfficeStockNTransaction> GetMyOfficeStockNTransactionList(List<Master_Account> BNAccValas, bool IsCustomerTransOnly, bool IsOfficeBuySellTransOnly)
        {
            // The stored-procedure result is fetched once, before the loop, and filtered again in
            // memory for every account. Each account therefore costs four passes over the full
            // result and no extra query.
            IList<MyOfficeTransStock> sp_execute = Get_SP_OfficeTransStock();
            // These totals are declared outside the loop, but every branch reassigns all four of
            // them on each pass. Values therefore never carry over from one account to the next.
            decimal current_balance_idr = 0;
            decimal plus_current_balance_idr = 0;
            decimal will_in_idr = 0;
            decimal will_out_idr = 0;
            decimal current_balance = 0;
            decimal plus_current_balance = 0;
            decimal will_in = 0;
            decimal will_out = 0;

            // These transaction type codes apply when both flags are true.
            List<string> DaftarKodeFilter1 = new List<string>();
            DaftarKodeFilter1.Add("001");
            DaftarKodeFilter1.Add("002");
            DaftarKodeFilter1.Add("005");
            DaftarKodeFilter1.Add("006");

            // This smaller set applies when only customer transactions are requested without
            // office buy and sell transactions.
            List<string> DaftarKodeFilter2 = new List<string>();
            DaftarKodeFilter2.Add("001");
            DaftarKodeFilter2.Add("002");

            // An empty input list returns this empty list. Otherwise it holds one entry per input
            // account, in input order.
            List<MyOfficeStockNTransaction> abc = new List<MyOfficeStockNTransaction>();

            foreach (Master_Account msaccvalas in BNAccValas)
            {
                // In every branch, rows must match the account's counterpart code and currency
                // code. The flags only narrow the rows further by TransType_Code.
                if (IsCustomerTransOnly == true)
                {
                    if (IsOfficeBuySellTransOnly == true)
                    {
                        // These totals use Sum over all matching rows, unlike the single-account
                        // method, which takes only the first row per status. Here the MIDownload
                        // sum goes into current_balance_idr, and the Reconciled sum goes into
                        // plus_current_balance_idr.
                        current_balance_idr = sp_execute.Where(x => x.Status == (short)Rdm.ValasMovement.OfficeTransactionStatus.MIDownload && DaftarKodeFilter1.Contains(x.TransType_Code) && x.CP_Code == msaccvalas.Cif_Reg.CounterPart.CP_Code && x.Currency_Code == msaccvalas.Currency_Code).Sum(x => x.Mutation_Account);
                        plus_current_balance_idr = sp_execute.Where(x => x.Status == (short)Rdm.ValasMovement.OfficeTransactionStatus.Reconciled && DaftarKodeFilter1.Contains(x.TransType_Code) && x.CP_Code == msaccvalas.Cif_Reg.CounterPart.CP_Code && x.Currency_Code == msaccvalas.Currency_Code).Sum(x => x.Mutation_Account);
                        will_in_idr = sp_execute.Where(x => x.Status == (short)Rdm.ValasMovement.OfficeTransactionStatus.WillIn && DaftarKodeFilter1.Contains(x.TransType_Code) && x.CP_Code == msaccvalas.Cif_Reg.CounterPart.CP_Code && x.Currency_Code == msaccvalas.Currency_Code).Sum(x => x.Mutation_Account);
                        will_out_idr = sp_execute.Where(x => x.Status == (short)Rdm.ValasMovement.OfficeTransactionStatus.WillOut && DaftarKodeFilter1.Contains(x.TransType_Code) && x.CP_Code == msaccvalas.Cif_Reg.CounterPart.CP_Code && x.Currency_Code == msaccvalas.Currency_Code).Sum(x => x.Mutation_Account);
                    }
                    else
                    {
                        // These are the same four sums as above, restricted to the two codes in
                        // DaftarKodeFilter2.
                        current_balance_idr = sp_execute.Where(x => x.Status == (short)Rdm.ValasMovement.OfficeTransactionStatus.MIDownload && DaftarKodeFilter2.Contains(x.TransType_Code) && x.CP_Code == msaccvalas.Cif_Reg.CounterPart.CP_Code && x.Currency_Code == msaccvalas.Currency_Code).Sum(x => x.Mutation_Account);
                        plus_current_balance_idr = sp_execute.Where(x => x.Status == (short)Rdm.ValasMovement.OfficeTransactionStatus.Reconciled && DaftarKodeFilter2.Contains(x.TransType_Code) && x.CP_Code == msaccvalas.Cif_Reg.CounterPart.CP_Code && x.Currency_Code == msaccvalas.Currency_Code).Sum(x => x.Mutation_Account);
                        will_in_idr = sp_execute.Where(x => x.Status == (short)Rdm.ValasMovement.OfficeTransactionStatus.WillIn && DaftarKodeFilter2.Contains(x.TransType_Code) && x.CP_Code == msaccvalas.Cif_Reg.CounterPart.CP_Code && x.Currency_Code == msaccvalas.Currency_Code).Sum(x => x.Mutation_Account);
                        will_out_idr = sp_execute.Where(x => x.Status == (short)Rdm.ValasMovement.OfficeTransactionStatus.WillOut && DaftarKodeFilter2.Contains(x.TransType_Code) && x.CP_Code == msaccvalas.Cif_Reg.CounterPart.CP_Code && x.Currency_Code == msaccvalas.Currency_Code).Sum(x => x.Mutation_Account);
                    }
                }
                else
                {
                    // When IsCustomerTransOnly is false, IsOfficeBuySellTransOnly is ignored and
                    // rows of every transaction type are summed.
                    current_balance_idr = sp_execute.Where(x => x.Status == (short)Rdm.ValasMovement.OfficeTransactionStatus.MIDownload && x.CP_Code == msaccvalas.Cif_Reg.CounterPart.CP_Code && x.Currency_Code == msaccvalas.Currency_Code).Sum(x => x.Mutation_Account);
                    plus_current_balance_idr = sp_execute.Where(x => x.Status == (short)Rdm.ValasMovement.OfficeTransactionStatus.Reconciled && x.CP_Code == msaccvalas.Cif_Reg.CounterPart.CP_Code && x.Currency_Code == msaccvalas.Currency_Code).Sum(x => x.Mutation_Account);
                    will_in_idr = sp_execute.Where(x => x.Status == (short)Rdm.ValasMovement.OfficeTransactionStatus.WillIn && x.CP_Code == msaccvalas.Cif_Reg.CounterPart.CP_Code && x.Currency_Code == msaccvalas.Currency_Code).Sum(x => x.Mutation_Account);
                    will_out_idr = sp_execute.Where(x => x.Status == (short)Rdm.ValasMovement.OfficeTransactionStatus.WillOut && x.CP_Code == msaccvalas.Cif_Reg.CounterPart.CP_Code && x.Currency_Code == msaccvalas.Currency_Code).Sum(x => x.Mutation_Account);
                }

                // The IDR fields are always zero in this list version. Example: MIDownload 100,
                // Reconciled 50 and WillIn 20 give Current_Balance 170 and
                // Will_Out_Current_Balance 50, and the WillOut sum goes to
                // Will_In_Current_Balance.
                abc.Add(new MyOfficeStockNTransaction() 
                {
                    Curr_Code = msaccvalas.Currency_Code,
                    Current_Balance_IDR = 0,
                    Will_In_Current_Balance_IDR = 0,
                    Current_Balance = plus_current_balance_idr + current_balance_idr + will_in_idr,
                    Will_In_Current_Balance = will_out_idr,
                    Will_Out_Current_Balance = plus_current_balance_idr,
                    Office_Code = msaccvalas.Cif_Reg.CounterPart.CP_Code
                });
                
            }

            return abc;
        }
    }
}
