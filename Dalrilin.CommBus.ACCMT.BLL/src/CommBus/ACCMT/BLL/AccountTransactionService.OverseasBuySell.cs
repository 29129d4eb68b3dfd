/*
 * Posts ledger rows for overseas agent currency deals: a local buy, a fee buy and a sell. Each
 * method reserves one booking number through m_BookAccTransService and opens a unit of work. When
 * IsChangeRate is set, it then reverses the latest non-void rows already booked under the same
 * trxcode. Next it writes mirrored pairs of Account_Transaction rows through m_ACCTransRepository
 * and calls Commit last. Each pair comes from one Pairing_Master_Account, and its two rows share a
 * Trans_Index while swapping account and CIF sides. The isTT flag adds a pair built from ACCHP_TT
 * and switches type codes and description formats.
 */
using System;
using System.Linq;
using Dalrilin.BLL;
using Dalrilin.CommBus.ACCMT.BLL.Interface;
using Dalrilin.CommBus.ACCMT.DAL.Interface;
using Dalrilin.CommBus.ACCMT.DomainModel;
using Dalrilin.DAL.Interface.UnitOfWork;

namespace Dalrilin.CommBus.ACCMT.BLL
{
    public partial class AccountTransactionService : PagingService, IAccountTransService
    {

        /// <summary>
        /// Books one buy. It writes two rows from ACCHP_Base, plus two rows from ACCHP_TT when isTT
        /// is true. When IsChangeRate is set, reversal rows come first, and every row carries the
        /// same new AccTrans_No. ACCHP_TT is only read inside isTT branches, so it may be null when
        /// isTT is false. Example: a change-rate call with isTT true, whose previous booking had
        /// four rows, writes four reversals plus four new rows under one number.
        /// </summary>
        public void Trans_Overseas_Buy_Local(Pairing_Master_Account ACCHP_Base, Pairing_Master_Account ACCHP_Trans, string agentname, string trxcode, string kodeoffice, Pairing_Master_Account ACCHP_TT, bool isTT, bool IsChangeRate)
        {

            // tranindex is only handed to CreateNewBookTransNo. The returned AccTrans_No stamps
            // every row this call writes, so the whole booking can be found by that one number.
            var tranindex = Guid.NewGuid();
            var CreatedAccNo = m_BookAccTransService.CreateNewBookTransNo(trxcode, tranindex);
            IUnitOfWork uow = m_unitOfWorkFactory.Create();

            string Description = "";
            Guid g;

            //VOID ACCOUNTTRANS FOR CHANGERATE
            if (IsChangeRate == true)
            {
                // Reverses the rows of the most recent booking for this trxcode, so the new
                // postings below replace them instead of adding to them.
                var listReversAcc = m_ACCTransRepository.GetAccTransactionsByTranCode(trxcode);
                // Picks the highest AccTrans_No among rows whose Description lacks "VOID".
                // Example: an original booking at 5 and a change-rate rebooking at 6 give 6. If no
                // such row exists, FirstOrDefault yields 0.
                int lasttransno = listReversAcc.Where(x => !x.Description.Contains("VOID"))
                    .OrderByDescending(x => x.AccTrans_No)
                    .Select(x => x.AccTrans_No)
                    .FirstOrDefault();
                // Keeps only that booking's rows and drops its reversal rows. Reversals share the
                // rebooking's number, because they also take CreatedAccNo. Example: at number 6
                // the "[VOID FOR CHANGE RATE]" rows are skipped and only the reposted rows are
                // reversed again. The Contains test is case-sensitive, and it also skips any
                // ordinary row whose text happens to include "VOID".
                listReversAcc = listReversAcc.Where(x => x.AccTrans_No == lasttransno && !x.Description.Contains("VOID")).ToList();
                Account_Transaction accountTrans1 = null;
                foreach (Account_Transaction accTrans in listReversAcc)
                {
                    // Each reversal row gets its own Trans_Index rather than sharing one per pair
                    // as the new postings do.
                    Guid transindex = Guid.NewGuid();
                    accountTrans1 = new Account_Transaction();
                    accountTrans1.MS_Account = accTrans.MS_Account;
                    accountTrans1.MS_Account_Id = accTrans.MS_Account_Id;
                    // Negating the amount cancels the original row. Example: a row of 250000 gets
                    // a reversal of -250000, netting 0 for that account.
                    accountTrans1.Mutation_Account = accTrans.Mutation_Account * -1;
                    accountTrans1.OfficeCode = accTrans.OfficeCode;
                    accountTrans1.RefTrans_Code = accTrans.RefTrans_Code;
                    accountTrans1.Status = accTrans.Status;
                    accountTrans1.SubAccType_Id = accTrans.SubAccType_Id;
                    accountTrans1.Trans_TypeCode = accTrans.Trans_TypeCode;
                    // The reversal is filed under the new booking number, not the original one.
                    // This is why the selection above has to exclude "VOID" rows when it looks for
                    // the latest booking.
                    accountTrans1.AccTrans_No = CreatedAccNo.AccTrans_No;
                    accountTrans1.MS_AccountTo_Id = accTrans.MS_AccountTo_Id;
                    accountTrans1.CIFNumberFrom = accTrans.CIFNumberFrom;
                    accountTrans1.CIFNumberTo = accTrans.CIFNumberTo;
                    accountTrans1.Trans_Index = transindex.ToString();
                    // The prefix marks the row so later change-rate runs leave it out when they
                    // pick what to reverse.
                    accountTrans1.Description = "[VOID FOR CHANGE RATE] " + accTrans.Description;
                    m_ACCTransRepository.Create(accountTrans1);

                }
            }

            // The TT format also receives the TT fee amount (ACCHP_TT.Mutation_Account_From). The
            // plain format gets only the agent, currency code and base amount.
            Description = isTT == true ?
                              string.Format(Common_Acc_Trans.InternationalAgent_BuyTTBase_Desc, agentname, ACCHP_Base.Account_Currency_From.Currency_Code, ACCHP_Base.Mutation_Account_From, ACCHP_TT.Mutation_Account_From)
                              :
                              string.Format(Common_Acc_Trans.InternationalAgent_BuyBaseLocal_Desc, agentname, ACCHP_Base.Account_Currency_From.Currency_Code, ACCHP_Base.Mutation_Account_From);

            // One Guid is shared by both rows of the pair, which links the two mirrored entries.
            g = Guid.NewGuid();
            // The "from" side of the base pair carries Mutation_Account_From on
            // Account_Currency_From. Its counterpart id and CIF point at the "to" account.
            var Account_Transaction = new Account_Transaction
            {
                AccTrans_No = CreatedAccNo.AccTrans_No,
                MS_Account = ACCHP_Base.Account_Currency_From,
                RefTrans_Code = trxcode,
                Mutation_Account = ACCHP_Base.Mutation_Account_From,
                Description = Description,
                OfficeCode = kodeoffice,
                Trans_TypeCode = isTT == true ? "031" : "020",
                MS_AccountTo_Id = ACCHP_Base.Account_Currency_To.Id,
                CIFNumberFrom = ACCHP_Base.Account_Currency_From.CIFNumber,
                CIFNumberTo = ACCHP_Base.Account_Currency_To.CIFNumber,
                Trans_Index = g.ToString(),
                RefOfficeCode = kodeoffice
            };
            m_ACCTransRepository.Create(Account_Transaction);

            // Mirror of the previous row: Account_Currency_To with Mutation_Account_To, and
            // MS_AccountTo_Id and the CIF fields swapped back to the "from" side. Both rows reuse
            // the same Trans_Index and type code.
            var Account_Transaction_TT = new Account_Transaction
            {
                AccTrans_No = CreatedAccNo.AccTrans_No,
                MS_Account = ACCHP_Base.Account_Currency_To,
                RefTrans_Code = trxcode,
                Mutation_Account = ACCHP_Base.Mutation_Account_To,
                Description = Description,
                OfficeCode = kodeoffice,
                Trans_TypeCode = isTT == true ? "031" : "020",
                MS_AccountTo_Id = ACCHP_Base.Account_Currency_From.Id,
                CIFNumberFrom = ACCHP_Base.Account_Currency_To.CIFNumber,
                CIFNumberTo = ACCHP_Base.Account_Currency_From.CIFNumber,
                Trans_Index = g.ToString(),
                RefOfficeCode = kodeoffice
            };

            m_ACCTransRepository.Create(Account_Transaction_TT);

            // Adds the TT fee pair only for TT deals. It has its own fixed type code and its own
            // Trans_Index, but the same AccTrans_No.
            if (isTT == true)
            {
                // Description is reassigned, so the fee pair carries the fee text rather than the
                // base text.
                Description = string.Format(Common_Acc_Trans.InternationalAgent_BuyFeeTT_Desc, ACCHP_TT.Mutation_Account_From, trxcode);
                g = Guid.NewGuid();
                var accountTransaction3 = new Account_Transaction
                {
                    AccTrans_No = CreatedAccNo.AccTrans_No,
                    MS_Account = ACCHP_TT.Account_Currency_From,
                    RefTrans_Code = trxcode,
                    Mutation_Account = ACCHP_TT.Mutation_Account_From,
                    Description = Description,
                    OfficeCode = kodeoffice,
                    Trans_TypeCode = "029",
                    MS_AccountTo_Id = ACCHP_TT.Account_Currency_To.Id,
                    CIFNumberFrom = ACCHP_TT.Account_Currency_From.CIFNumber,
                    CIFNumberTo = ACCHP_TT.Account_Currency_To.CIFNumber,
                    Trans_Index = g.ToString(),
                    RefOfficeCode = kodeoffice
                };
                m_ACCTransRepository.Create(accountTransaction3);

                var accountTransaction4 = new Account_Transaction
                {
                    AccTrans_No = CreatedAccNo.AccTrans_No,
                    MS_Account = ACCHP_TT.Account_Currency_To,
                    RefTrans_Code = trxcode,
                    Mutation_Account = ACCHP_TT.Mutation_Account_To,
                    Description = Description,
                    OfficeCode = kodeoffice,
                    Trans_TypeCode = "029",
                    MS_AccountTo_Id = ACCHP_TT.Account_Currency_From.Id,
                    CIFNumberFrom = ACCHP_TT.Account_Currency_To.CIFNumber,
                    CIFNumberTo = ACCHP_TT.Account_Currency_From.CIFNumber,
                    Trans_Index = g.ToString(),
                    RefOfficeCode = kodeoffice
                };
                m_ACCTransRepository.Create(accountTransaction4);
            }

            // Commit comes only after all reversal and posting Create calls.
            uow.Commit();
        }

        /// <summary>
        /// Books a fee for a foreign-currency buy. The flow and type codes match
        /// Trans_Overseas_Buy_Local, including the optional change-rate reversal and optional TT
        /// pair. The only difference is that the base pair's description is the fixed text "FEE
        /// VALAS " followed by agentname.
        /// </summary>
        public void Trans_Overseas_Buy_Fee(Pairing_Master_Account ACCHP_Base, Pairing_Master_Account ACCHP_Trans, string agentname, string trxcode, string kodeoffice, Pairing_Master_Account ACCHP_TT, bool isTT, bool IsChangeRate)
        {

            var tranindex = Guid.NewGuid();
            var CreatedAccNo = m_BookAccTransService.CreateNewBookTransNo(trxcode, tranindex);
            IUnitOfWork uow = m_unitOfWorkFactory.Create();

            string Description = "";
            Guid g;

            //VOID ACCOUNTTRANS FOR CHANGERATE
            if (IsChangeRate == true)
            {
                // Same reversal as in Trans_Overseas_Buy_Local. It takes the highest non-"VOID"
                // AccTrans_No for trxcode and negates each of its non-"VOID" rows under the new
                // number, prefixing their text with "[VOID FOR CHANGE RATE] ".
                var listReversAcc = m_ACCTransRepository.GetAccTransactionsByTranCode(trxcode);
                int lasttransno = listReversAcc.Where(x => !x.Description.Contains("VOID")).OrderByDescending(x => x.AccTrans_No)
                    .Select(x => x.AccTrans_No)
                    .FirstOrDefault();
                listReversAcc = listReversAcc.Where(x => x.AccTrans_No == lasttransno && !x.Description.Contains("VOID")).ToList();
                Account_Transaction accountTrans1 = null;
                foreach (Account_Transaction accTrans in listReversAcc)
                {
                    Guid transindex = Guid.NewGuid();
                    accountTrans1 = new Account_Transaction();
                    accountTrans1.MS_Account = accTrans.MS_Account;
                    accountTrans1.MS_Account_Id = accTrans.MS_Account_Id;
                    accountTrans1.Mutation_Account = accTrans.Mutation_Account * -1;
                    accountTrans1.OfficeCode = accTrans.OfficeCode;
                    accountTrans1.RefTrans_Code = accTrans.RefTrans_Code;
                    accountTrans1.Status = accTrans.Status;
                    accountTrans1.SubAccType_Id = accTrans.SubAccType_Id;
                    accountTrans1.Trans_TypeCode = accTrans.Trans_TypeCode;
                    accountTrans1.AccTrans_No = CreatedAccNo.AccTrans_No;
                    accountTrans1.MS_AccountTo_Id = accTrans.MS_AccountTo_Id;
                    accountTrans1.CIFNumberFrom = accTrans.CIFNumberFrom;
                    accountTrans1.CIFNumberTo = accTrans.CIFNumberTo;
                    accountTrans1.Trans_Index = transindex.ToString();
                    accountTrans1.Description = "[VOID FOR CHANGE RATE] " + accTrans.Description;
                    m_ACCTransRepository.Create(accountTrans1);

                }
            }


            // Unlike the other two methods, the base description does not depend on isTT and
            // includes no amounts.
            Description = "FEE VALAS " + agentname;
            g = Guid.NewGuid();
            // The "from" row of the base pair uses the same type codes as
            // Trans_Overseas_Buy_Local, selected by isTT.
            var Account_Transaction = new Account_Transaction
            {
                AccTrans_No = CreatedAccNo.AccTrans_No,
                MS_Account = ACCHP_Base.Account_Currency_From,
                RefTrans_Code = trxcode,
                Mutation_Account = ACCHP_Base.Mutation_Account_From,
                Description = Description,
                OfficeCode = kodeoffice,
                Trans_TypeCode = isTT == true ? "031" : "020",
                MS_AccountTo_Id = ACCHP_Base.Account_Currency_To.Id,
                CIFNumberFrom = ACCHP_Base.Account_Currency_From.CIFNumber,
                CIFNumberTo = ACCHP_Base.Account_Currency_To.CIFNumber,
                Trans_Index = g.ToString(),
                RefOfficeCode = kodeoffice
            };
            m_ACCTransRepository.Create(Account_Transaction);


            // Mirror row with accounts and CIF sides swapped. It shares Trans_Index g with the row
            // above.
            var Account_Transaction_TT = new Account_Transaction
            {
                AccTrans_No = CreatedAccNo.AccTrans_No,
                MS_Account = ACCHP_Base.Account_Currency_To,
                RefTrans_Code = trxcode,
                Mutation_Account = ACCHP_Base.Mutation_Account_To,
                Description = Description,
                OfficeCode = kodeoffice,
                Trans_TypeCode = isTT == true ? "031" : "020",
                MS_AccountTo_Id = ACCHP_Base.Account_Currency_From.Id,
                CIFNumberFrom = ACCHP_Base.Account_Currency_To.CIFNumber,
                CIFNumberTo = ACCHP_Base.Account_Currency_From.CIFNumber,
                Trans_Index = g.ToString(),
                RefOfficeCode = kodeoffice
            };

            m_ACCTransRepository.Create(Account_Transaction_TT);

            Description = "FEE VALAS " + agentname;
            g = Guid.NewGuid();
            // The TT fee pair reads ACCHP_TT only inside this branch. It gets the TT fee
            // description and its own Guid before both rows are built.
            if (isTT == true)
            {
                Description = string.Format(Common_Acc_Trans.InternationalAgent_BuyFeeTT_Desc, ACCHP_TT.Mutation_Account_From, trxcode);
                g = Guid.NewGuid();
                var accountTransaction3 = new Account_Transaction
                {
                    AccTrans_No = CreatedAccNo.AccTrans_No,
                    MS_Account = ACCHP_TT.Account_Currency_From,
                    RefTrans_Code = trxcode,
                    Mutation_Account = ACCHP_TT.Mutation_Account_From,
                    Description = Description,
                    OfficeCode = kodeoffice,
                    Trans_TypeCode = "029",
                    MS_AccountTo_Id = ACCHP_TT.Account_Currency_To.Id,
                    CIFNumberFrom = ACCHP_TT.Account_Currency_From.CIFNumber,
                    CIFNumberTo = ACCHP_TT.Account_Currency_To.CIFNumber,
                    Trans_Index = g.ToString(),
                    RefOfficeCode = kodeoffice
                };
                m_ACCTransRepository.Create(accountTransaction3);

                var accountTransaction4 = new Account_Transaction
                {
                    AccTrans_No = CreatedAccNo.AccTrans_No,
                    MS_Account = ACCHP_TT.Account_Currency_To,
                    RefTrans_Code = trxcode,
                    Mutation_Account = ACCHP_TT.Mutation_Account_To,
                    Description = Description,
                    OfficeCode = kodeoffice,
                    Trans_TypeCode = "029",
                    MS_AccountTo_Id = ACCHP_TT.Account_Currency_From.Id,
                    CIFNumberFrom = ACCHP_TT.Account_Currency_To.CIFNumber,
                    CIFNumberTo = ACCHP_TT.Account_Currency_From.CIFNumber,
                    Trans_Index = g.ToString(),
                    RefOfficeCode = kodeoffice
                };
                m_ACCTransRepository.Create(accountTransaction4);
            }

            // Commit follows every Create of this method.
            uow.Commit();
        }


        /// <summary>
        /// Books a sell. The base pair and the ACCHP_Trans pair are always written, and the
        /// ACCHP_TT pair is added when isTT is true. So a booking has four or six new rows, plus
        /// any change-rate reversals, all under one AccTrans_No. ACCHP_Trans must be non-null here
        /// because its accounts are read unconditionally.
        /// </summary>
        public void Trans_Overseas_Sell(Pairing_Master_Account ACCHP_Base, Pairing_Master_Account ACCHP_Trans, string agentname, string trxcode, string kodeoffice, Pairing_Master_Account ACCHP_TT, bool isTT, bool IsChangeRate)
        {

            var tranindex = Guid.NewGuid();
            var CreatedAccNo = m_BookAccTransService.CreateNewBookTransNo(trxcode, tranindex);
            IUnitOfWork uow = m_unitOfWorkFactory.Create();

            string Description = "";
            Guid g;

            //VOID ACCOUNTTRANS FOR CHANGERATE
            if (IsChangeRate == true)
            {
                // Same reversal selection as the buy methods: the latest non-"VOID" booking for
                // trxcode is negated row by row under the new booking number.
                var listReversAcc = m_ACCTransRepository.GetAccTransactionsByTranCode(trxcode);
                int lasttransno = listReversAcc.Where(x => !x.Description.Contains("VOID")).OrderByDescending(x => x.AccTrans_No)
                    .Select(x => x.AccTrans_No)
                    .FirstOrDefault();
                listReversAcc = listReversAcc.Where(x => x.AccTrans_No == lasttransno && !x.Description.Contains("VOID")).ToList();
                Account_Transaction accountTrans1 = null;
                foreach (Account_Transaction accTrans in listReversAcc)
                {
                    Guid transindex = Guid.NewGuid();
                    accountTrans1 = new Account_Transaction();
                    accountTrans1.MS_Account = accTrans.MS_Account;
                    accountTrans1.MS_Account_Id = accTrans.MS_Account_Id;
                    accountTrans1.Mutation_Account = accTrans.Mutation_Account * -1;
                    accountTrans1.OfficeCode = accTrans.OfficeCode;
                    accountTrans1.RefTrans_Code = accTrans.RefTrans_Code;
                    accountTrans1.Status = accTrans.Status;
                    accountTrans1.SubAccType_Id = accTrans.SubAccType_Id;
                    accountTrans1.Trans_TypeCode = accTrans.Trans_TypeCode;
                    accountTrans1.AccTrans_No = CreatedAccNo.AccTrans_No;
                    accountTrans1.MS_AccountTo_Id = accTrans.MS_AccountTo_Id;
                    accountTrans1.CIFNumberFrom = accTrans.CIFNumberFrom;
                    accountTrans1.CIFNumberTo = accTrans.CIFNumberTo;
                    accountTrans1.Trans_Index = transindex.ToString();
                    accountTrans1.Description = "[VOID FOR CHANGE RATE] " + accTrans.Description;
                    m_ACCTransRepository.Create(accountTrans1);

                }
            }


            // The TT format receives the base "from" amount and the TT fee amount. The plain
            // format receives the base "to" amount (Mutation_Account_To).
            Description = isTT == true ?
                              string.Format(Common_Acc_Trans.InternationalAgent_SellTTBase_Desc, agentname, ACCHP_Base.Account_Currency_From.Currency_Code, ACCHP_Base.Mutation_Account_From, ACCHP_TT.Mutation_Account_From)
                              :
                              string.Format(Common_Acc_Trans.InternationalAgent_SellBase_Desc, agentname, ACCHP_Base.Account_Currency_From.Currency_Code, ACCHP_Base.Mutation_Account_To);

            g = Guid.NewGuid();
            // The base pair uses sell-side type codes chosen by isTT, with the usual from/to
            // mirroring between the two rows.
            var accountTransaction1 = new Account_Transaction
            {
                AccTrans_No = CreatedAccNo.AccTrans_No,
                MS_Account = ACCHP_Base.Account_Currency_From,
                RefTrans_Code = trxcode,
                Mutation_Account = ACCHP_Base.Mutation_Account_From,
                Description = Description,
                OfficeCode = kodeoffice,
                Trans_TypeCode = isTT == true ? "032" : "022",
                MS_AccountTo_Id = ACCHP_Base.Account_Currency_To.Id,
                CIFNumberFrom = ACCHP_Base.Account_Currency_From.CIFNumber,
                CIFNumberTo = ACCHP_Base.Account_Currency_To.CIFNumber,
                Trans_Index = g.ToString(),
                RefOfficeCode = kodeoffice
            };
            m_ACCTransRepository.Create(accountTransaction1);

            // Mirror of the base row, with account, counterpart id and CIF fields swapped, sharing
            // Trans_Index g.
            var accountTransaction2 = new Account_Transaction
            {
                AccTrans_No = CreatedAccNo.AccTrans_No,
                MS_Account = ACCHP_Base.Account_Currency_To,
                RefTrans_Code = trxcode,
                Mutation_Account = ACCHP_Base.Mutation_Account_To,
                Description = Description,
                OfficeCode = kodeoffice,
                Trans_TypeCode = isTT == true ? "032" : "022",
                MS_AccountTo_Id = ACCHP_Base.Account_Currency_From.Id,
                CIFNumberFrom = ACCHP_Base.Account_Currency_To.CIFNumber,
                CIFNumberTo = ACCHP_Base.Account_Currency_From.CIFNumber,
                Trans_Index = g.ToString(),
                RefOfficeCode = kodeoffice
            };

            m_ACCTransRepository.Create(accountTransaction2);

            // The second pair's description is built from ACCHP_Trans: its currency code, its
            // amount and, for TT, the TT fee amount.
            Description = isTT == true ?
                              string.Format(Common_Acc_Trans.InternationalAgent_SellTTTrans_Desc, agentname, ACCHP_Trans.Account_Currency_From.Currency_Code, ACCHP_Trans.Mutation_Account_From, ACCHP_TT.Mutation_Account_From) :
                              string.Format(Common_Acc_Trans.InternationalAgent_SellTrans_Desc, agentname, ACCHP_Trans.Account_Currency_From.Currency_Code, ACCHP_Trans.Mutation_Account_To);

            // A new Guid gives the ACCHP_Trans pair its own Trans_Index, separate from the base
            // pair.
            g = Guid.NewGuid();
            // "From" row of the ACCHP_Trans pair, with its own type codes chosen by isTT.
            var account9 = new Account_Transaction
            {
                AccTrans_No = CreatedAccNo.AccTrans_No,
                MS_Account = ACCHP_Trans.Account_Currency_From,
                RefTrans_Code = trxcode,
                Mutation_Account = ACCHP_Trans.Mutation_Account_From,
                Description = Description,
                OfficeCode = kodeoffice,
                Trans_TypeCode = isTT == true ? "034" : "023",
                MS_AccountTo_Id = ACCHP_Trans.Account_Currency_To.Id,
                CIFNumberFrom = ACCHP_Trans.Account_Currency_From.CIFNumber,
                CIFNumberTo = ACCHP_Trans.Account_Currency_To.CIFNumber,
                Trans_Index = g.ToString(),
                RefOfficeCode = kodeoffice
            };
            m_ACCTransRepository.Create(account9);

            // Mirror row of the ACCHP_Trans pair, taking Mutation_Account_To and the swapped
            // sides.
            var account10 = new Account_Transaction
            {
                AccTrans_No = CreatedAccNo.AccTrans_No,
                MS_Account = ACCHP_Trans.Account_Currency_To,
                RefTrans_Code = trxcode,
                Mutation_Account = ACCHP_Trans.Mutation_Account_To,
                Description = Description,
                OfficeCode = kodeoffice,
                Trans_TypeCode = isTT == true ? "034" : "023",
                MS_AccountTo_Id = ACCHP_Trans.Account_Currency_From.Id,
                CIFNumberFrom = ACCHP_Trans.Account_Currency_To.CIFNumber,
                CIFNumberTo = ACCHP_Trans.Account_Currency_From.CIFNumber,
                Trans_Index = g.ToString(),
                RefOfficeCode = kodeoffice
            };
            m_ACCTransRepository.Create(account10);

            // The TT fee pair for a sell uses the sell fee description format and a fixed type
            // code different from the buy fee pair.
            if (isTT == true)
            {
                Description = string.Format(Common_Acc_Trans.InternationalAgent_SellFeeTT_Desc, ACCHP_TT.Mutation_Account_From, trxcode);
                g = Guid.NewGuid();
                var accountTransaction3 = new Account_Transaction
                {
                    AccTrans_No = CreatedAccNo.AccTrans_No,
                    MS_Account = ACCHP_TT.Account_Currency_From,
                    RefTrans_Code = trxcode,
                    Mutation_Account = ACCHP_TT.Mutation_Account_From,
                    Description = Description,
                    OfficeCode = kodeoffice,
                    Trans_TypeCode = "030",
                    MS_AccountTo_Id = ACCHP_TT.Account_Currency_To.Id,
                    CIFNumberFrom = ACCHP_TT.Account_Currency_From.CIFNumber,
                    CIFNumberTo = ACCHP_TT.Account_Currency_To.CIFNumber,
                    Trans_Index = g.ToString(),
                    RefOfficeCode = kodeoffice
                };
                m_ACCTransRepository.Create(accountTransaction3);

                var accountTransaction4 = new Account_Transaction
                {
                    AccTrans_No = CreatedAccNo.AccTrans_No,
                    MS_Account = ACCHP_TT.Account_Currency_To,
                    RefTrans_Code = trxcode,
                    Mutation_Account = ACCHP_TT.Mutation_Account_To,
                    Description = Description,
                    OfficeCode = kodeoffice,
                    Trans_TypeCode = "030",
                    MS_AccountTo_Id = ACCHP_TT.Account_Currency_From.Id,
                    CIFNumberFrom = ACCHP_TT.Account_Currency_To.CIFNumber,
                    CIFNumberTo = ACCHP_TT.Account_Currency_From.CIFNumber,
                    Trans_Index = g.ToString(),
                    RefOfficeCode = kodeoffice
                };
                m_ACCTransRepository.Create(accountTransaction4);
            }

            // Commit runs last, after the reversals and the four or six new rows.
            uow.Commit();
        }
    }
}
