/*
 * Posts double-entry account transactions for overseas agent sell and drop operations. Each public
 * method reserves a new booking number for the transaction code, opens a unit of work, writes its
 * rows through m_ACCTransRepository.Create and ends with a single Commit. Rows come in pairs that
 * share a Trans_Index GUID: one leg on the From account and one on the To account, with the
 * account id and CIF numbers crossed between them. On a rate change, the three sell methods first
 * reverse the latest non-VOID booking for the same transaction code, then write the new base pair
 * and, when isTT is set, a second fee pair. The drop method takes no rate-change path and writes
 * one BN row plus an HP pair.
 */
using System;
using System.Linq;
using Dalrilin.Exception;

using Dalrilin.CommBus.ACCMT.BLL.Interface;
using Dalrilin.CommBus.ACCMT.DAL.Interface;
using Dalrilin.CommBus.ACCMT.DomainModel;
using Dalrilin.DAL.Interface.UnitOfWork;
using Dalrilin.BLL;

namespace Dalrilin.CommBus.ACCMT.BLL
{
    public partial class AccountTransactionService : PagingService, IAccountTransService
    {
        /// <summary>
        /// Books a sell transaction. It optionally reverses the previous booking, then writes a
        /// base pair typed "032" when isTT is set and "022" otherwise, and, only when isTT is set,
        /// a fee pair typed "030". When isTT is false, ACCHP_TT is never read, so it may be null;
        /// when isTT is true, it must be populated.
        /// </summary>
        public void Trans_Overseas_Sell_IsTT(Pairing_Master_Account ACCHP_Base, Pairing_Master_Account ACCHP_Trans, string agentname, string trxcode, string kodeoffice, Pairing_Master_Account ACCHP_TT, bool isTT, bool IsChangeRate)
        {
            // A fresh GUID on each call, used only as the reference when the booking number is
            // created.
            var trxref = Guid.NewGuid();
            // Every row written by this call carries this one AccTrans_No, including the reversal
            // rows below. That is how the next rate change finds them as a group.
            Book_AccTrans_No booktrans = m_BookAccTransService.CreateNewBookTransNo(trxcode, trxref);

            // The booking number is reserved before the unit of work exists. All Create calls that
            // follow are committed by the single Commit at the end of the method, so an exception
            // part way through never reaches that Commit.
            var UnitOfWork = m_unitOfWorkFactory.Create();
            string descbase = "";

            if (IsChangeRate == true)
            {
                // Loads every stored row for this transaction code, across all earlier bookings.
                var LastResult = m_ACCTransRepository.GetAccTransactionsByTranCode(trxcode);
                // Picks the highest booking number among rows whose description does not contain
                // VOID. For example, booking 10 holds -100 and +100, and a rate change writes
                // booking 11 with reversals +100 and -100 plus a new pair. On the next rate change
                // the reversals are skipped, 11 is still the highest, and only the new pair of 11
                // gets reversed.
                var lasttransno = LastResult.Where(x => !x.Description.Contains("VOID")).OrderByDescending(x => x.AccTrans_No).Select(x => x.AccTrans_No).FirstOrDefault();
                // Keeps only the non-VOID rows of that latest booking. If no non-VOID rows exist,
                // this list is empty whatever FirstOrDefault returned, and no reversal rows are
                // written.
                LastResult = LastResult.Where(x => x.AccTrans_No == lasttransno && !x.Description.Contains("VOID")).ToList();
                Account_Transaction voidtrans = null;

                // Each surviving row gets one mirror row. The original rows stay unchanged; the
                // reversal offsets them.
                foreach (var itemtrx in LastResult)
                {

                    var trans_index = Guid.NewGuid();
                    voidtrans = new Account_Transaction();
                    voidtrans.MS_Account = itemtrx.MS_Account;
                    voidtrans.MS_Account_Id = itemtrx.MS_Account_Id;
                    // Negating the amount cancels the original leg. An original of 250 becomes
                    // -250, and -250 becomes 250.
                    voidtrans.Mutation_Account = itemtrx.Mutation_Account * -1;
                    voidtrans.OfficeCode = itemtrx.OfficeCode;
                    voidtrans.RefTrans_Code = itemtrx.RefTrans_Code;
                    voidtrans.Status = itemtrx.Status;
                    voidtrans.SubAccType_Id = itemtrx.SubAccType_Id;
                    voidtrans.Trans_TypeCode = itemtrx.Trans_TypeCode;
                    // The reversal is booked under the new booking number, not the one it cancels,
                    // so the old booking is left intact.
                    voidtrans.AccTrans_No = booktrans.AccTrans_No;
                    voidtrans.MS_AccountTo_Id = itemtrx.MS_AccountTo_Id;
                    voidtrans.CIFNumberFrom = itemtrx.CIFNumberFrom;
                    voidtrans.CIFNumberTo = itemtrx.CIFNumberTo;
                    // Each reversal row gets its own Trans_Index GUID. The two legs it cancels
                    // shared one index, but their reversals do not.
                    voidtrans.Trans_Index = trans_index.ToString();
                    // The prefix contains VOID, which keeps this row out of the latest-booking
                    // lookup on any later rate change.
                    voidtrans.Description = "[VOID FOR CHANGE RATE] " + itemtrx.Description;
                    m_ACCTransRepository.Create(voidtrans);

                }
            }




            // In the TT case the description template takes both the base amount and the TT fee
            // amount. Otherwise it takes the To-side amount of the base pairing. The currency code
            // comes from the base From account in both cases.
            descbase = isTT ? string.Format(Common_Acc_Trans.InternationalAgent_SellTTBase_Desc, agentname, ACCHP_Base.Account_Currency_From.Currency_Code, ACCHP_Base.Mutation_Account_From, ACCHP_TT.Mutation_Account_From) : string.Format(Common_Acc_Trans.InternationalAgent_SellBase_Desc, agentname, ACCHP_Base.Account_Currency_From.Currency_Code, ACCHP_Base.Mutation_Account_To);
            // Both base legs share this GUID as Trans_Index, which ties them together as one pair.
            var baseguid1 = Guid.NewGuid();
            // From leg: posts Mutation_Account_From on the base From account and points
            // MS_AccountTo_Id and CIFNumberTo at the To account.
            var accbase1 = new Account_Transaction()
            {
                AccTrans_No = booktrans.AccTrans_No,
                MS_Account = ACCHP_Base.Account_Currency_From,
                RefTrans_Code = trxcode,
                Mutation_Account = ACCHP_Base.Mutation_Account_From,
                Description = descbase,
                OfficeCode = kodeoffice,
                Trans_TypeCode = isTT ? "032" : "022",
                MS_AccountTo_Id = ACCHP_Base.Account_Currency_To.Id,
                CIFNumberFrom = ACCHP_Base.Account_Currency_From.CIFNumber,
                CIFNumberTo = ACCHP_Base.Account_Currency_To.CIFNumber,
                Trans_Index = baseguid1.ToString(),
                RefOfficeCode = kodeoffice,

            };
            m_ACCTransRepository.Create(accbase1);


            // To leg: the same shape as the From leg with accounts swapped. It posts
            // Mutation_Account_To on the To account and points back at the From account.
            var accbase2 = new Account_Transaction()
            {
                AccTrans_No = booktrans.AccTrans_No,
                MS_Account = ACCHP_Base.Account_Currency_To,
                RefTrans_Code = trxcode,
                Mutation_Account = ACCHP_Base.Mutation_Account_To,
                Description = descbase,
                OfficeCode = kodeoffice,
                Trans_TypeCode = isTT ? "032" : "022",
                MS_AccountTo_Id = ACCHP_Base.Account_Currency_From.Id,
                CIFNumberFrom = ACCHP_Base.Account_Currency_To.CIFNumber,
                CIFNumberTo = ACCHP_Base.Account_Currency_From.CIFNumber,
                Trans_Index = baseguid1.ToString(),
                RefOfficeCode = kodeoffice,

            };
            m_ACCTransRepository.Create(accbase2);

            // The TT fee is booked as a separate pair under the same booking number, with its own
            // Trans_Index and type "030".
            if (isTT)
            {
                // descbase is overwritten here, so the fee pair's description names the fee amount
                // and transaction code, not the agent.
                descbase = string.Format(Common_Acc_Trans.InternationalAgent_SellFeeTT_Desc, ACCHP_TT.Mutation_Account_From, trxcode);

                var guidTT1 = Guid.NewGuid();
                // From leg of the fee pair, mirroring the base From leg but on the ACCHP_TT
                // accounts.
                var accTT1 = new Account_Transaction()
                {
                    AccTrans_No = booktrans.AccTrans_No,
                    MS_Account = ACCHP_TT.Account_Currency_From,
                    RefTrans_Code = trxcode,
                    Mutation_Account = ACCHP_TT.Mutation_Account_From,
                    Description = descbase,
                    OfficeCode = kodeoffice,
                    Trans_TypeCode = "030",
                    MS_AccountTo_Id = ACCHP_TT.Account_Currency_To.Id,
                    CIFNumberFrom = ACCHP_TT.Account_Currency_From.CIFNumber,
                    CIFNumberTo = ACCHP_TT.Account_Currency_To.CIFNumber,
                    Trans_Index = guidTT1.ToString(),
                    RefOfficeCode = kodeoffice,

                };
                m_ACCTransRepository.Create(accTT1);



                // To leg of the fee pair, sharing guidTT1 with the From leg.
                var accTT2 = new Account_Transaction()
                {
                    AccTrans_No = booktrans.AccTrans_No,
                    MS_Account = ACCHP_TT.Account_Currency_To,
                    RefTrans_Code = trxcode,
                    Mutation_Account = ACCHP_TT.Mutation_Account_To,
                    Description = descbase,
                    OfficeCode = kodeoffice,
                    Trans_TypeCode = "030",
                    MS_AccountTo_Id = ACCHP_TT.Account_Currency_From.Id,
                    CIFNumberFrom = ACCHP_TT.Account_Currency_To.CIFNumber,
                    CIFNumberTo = ACCHP_TT.Account_Currency_From.CIFNumber,
                    Trans_Index = guidTT1.ToString(),
                    RefOfficeCode = kodeoffice,

                };
                m_ACCTransRepository.Create(accTT2);

            }


            // Commits every row queued since the unit of work was created: reversals, base pair
            // and any fee pair.
            UnitOfWork.Commit();


        }

        /// <summary>
        /// The same flow as Trans_Overseas_Sell_IsTT, with reversal, base pair and optional TT fee
        /// pair. The only difference is the non-TT base description, which uses the local sell
        /// template.
        /// </summary>
        public void Trans_Overseas_Sell_Local(Pairing_Master_Account ACCHP_Base, Pairing_Master_Account ACCHP_Trans, string agentname, string trxcode,string kodeoffice, Pairing_Master_Account ACCHP_TT, bool isTT, bool IsChangeRate)
        {

            var trxref = Guid.NewGuid();
            // Reserves the booking number that every row of this call, reversals included, will
            // carry.
            Book_AccTrans_No booktrans = m_BookAccTransService.CreateNewBookTransNo(trxcode, trxref);

            var UnitOfWork = m_unitOfWorkFactory.Create();
            string descbase = "";

            // The rate-change reversal is identical to the one in Trans_Overseas_Sell_IsTT. It
            // negates each non-VOID row of the latest booking for trxcode under the new booking
            // number.
            if (IsChangeRate == true)
            {
                var LastResult = m_ACCTransRepository.GetAccTransactionsByTranCode(trxcode);
                // Finds the latest booking number among rows not marked VOID, so earlier reversals
                // never count as the latest booking.
                var lasttransno = LastResult.Where(x => !x.Description.Contains("VOID")).OrderByDescending(x => x.AccTrans_No).Select(x => x.AccTrans_No).FirstOrDefault();
                LastResult = LastResult.Where(x => x.AccTrans_No == lasttransno && !x.Description.Contains("VOID")).ToList();
                Account_Transaction voidtrans = null;

                foreach (var itemtrx in LastResult)
                {

                    var trans_index = Guid.NewGuid();
                    voidtrans = new Account_Transaction();
                    voidtrans.MS_Account = itemtrx.MS_Account;
                    voidtrans.MS_Account_Id = itemtrx.MS_Account_Id;
                    // A sign flip of the original amount, for example 75 becomes -75.
                    voidtrans.Mutation_Account = itemtrx.Mutation_Account * -1;
                    voidtrans.OfficeCode = itemtrx.OfficeCode;
                    voidtrans.RefTrans_Code = itemtrx.RefTrans_Code;
                    voidtrans.Status = itemtrx.Status;
                    voidtrans.SubAccType_Id = itemtrx.SubAccType_Id;
                    voidtrans.Trans_TypeCode = itemtrx.Trans_TypeCode;
                    voidtrans.AccTrans_No = booktrans.AccTrans_No;
                    voidtrans.MS_AccountTo_Id = itemtrx.MS_AccountTo_Id;
                    voidtrans.CIFNumberFrom = itemtrx.CIFNumberFrom;
                    voidtrans.CIFNumberTo = itemtrx.CIFNumberTo;
                    voidtrans.Trans_Index = trans_index.ToString();
                    // The VOID prefix excludes this reversal from later rate-change lookups.
                    voidtrans.Description = "[VOID FOR CHANGE RATE] " + itemtrx.Description;
                    m_ACCTransRepository.Create(voidtrans);

                }
            }





            // The TT branch uses the same template as Trans_Overseas_Sell_IsTT. The non-TT branch
            // switches to the local base template and still formats the To-side amount.
            descbase = isTT ? string.Format(Common_Acc_Trans.InternationalAgent_SellTTBase_Desc, agentname, ACCHP_Base.Account_Currency_From.Currency_Code, ACCHP_Base.Mutation_Account_From, ACCHP_TT.Mutation_Account_From) : string.Format(Common_Acc_Trans.InternationalAgent_SellBaseLocal_Desc, agentname, ACCHP_Base.Account_Currency_From.Currency_Code, ACCHP_Base.Mutation_Account_To);
            var baseguid1 = Guid.NewGuid();
            // From leg of the base pair. Its type is "032" or "022" depending on isTT.
            var accbase1 = new Account_Transaction()
            {
                AccTrans_No = booktrans.AccTrans_No,
                MS_Account = ACCHP_Base.Account_Currency_From,
                RefTrans_Code = trxcode,
                Mutation_Account = ACCHP_Base.Mutation_Account_From,
                Description = descbase,
                OfficeCode = kodeoffice,
                Trans_TypeCode = isTT ? "032" : "022",
                MS_AccountTo_Id = ACCHP_Base.Account_Currency_To.Id,
                CIFNumberFrom = ACCHP_Base.Account_Currency_From.CIFNumber,
                CIFNumberTo = ACCHP_Base.Account_Currency_To.CIFNumber,
                Trans_Index = baseguid1.ToString(),
                RefOfficeCode = kodeoffice,

            };
            m_ACCTransRepository.Create(accbase1);


            // To leg of the base pair, crossing the account id and CIF numbers back to the From
            // side.
            var accbase2 = new Account_Transaction()
            {
                AccTrans_No = booktrans.AccTrans_No,
                MS_Account = ACCHP_Base.Account_Currency_To,
                RefTrans_Code = trxcode,
                Mutation_Account = ACCHP_Base.Mutation_Account_To,
                Description = descbase,
                OfficeCode = kodeoffice,
                Trans_TypeCode = isTT ? "032" : "022",
                MS_AccountTo_Id = ACCHP_Base.Account_Currency_From.Id,
                CIFNumberFrom = ACCHP_Base.Account_Currency_To.CIFNumber,
                CIFNumberTo = ACCHP_Base.Account_Currency_From.CIFNumber,
                Trans_Index = baseguid1.ToString(),
                RefOfficeCode = kodeoffice,

            };
            m_ACCTransRepository.Create(accbase2);


            // When isTT is false, ACCHP_TT is not touched anywhere in this method.
            if (isTT)
            {
                // The fee description overwrites descbase and is shared by both fee legs.
                descbase = string.Format(Common_Acc_Trans.InternationalAgent_SellFeeTT_Desc, ACCHP_TT.Mutation_Account_From, trxcode);
                var guidTT1 = Guid.NewGuid();
                var accTT1 = new Account_Transaction()
                {
                    AccTrans_No = booktrans.AccTrans_No,
                    MS_Account = ACCHP_TT.Account_Currency_From,
                    RefTrans_Code = trxcode,
                    Mutation_Account = ACCHP_TT.Mutation_Account_From,
                    Description = descbase,
                    OfficeCode = kodeoffice,
                    Trans_TypeCode = "030",
                    MS_AccountTo_Id = ACCHP_TT.Account_Currency_To.Id,
                    CIFNumberFrom = ACCHP_TT.Account_Currency_From.CIFNumber,
                    CIFNumberTo = ACCHP_TT.Account_Currency_To.CIFNumber,
                    Trans_Index = guidTT1.ToString(),
                    RefOfficeCode = kodeoffice,

                };
                m_ACCTransRepository.Create(accTT1);



                var accTT2 = new Account_Transaction()
                {
                    AccTrans_No = booktrans.AccTrans_No,
                    MS_Account = ACCHP_TT.Account_Currency_To,
                    RefTrans_Code = trxcode,
                    Mutation_Account = ACCHP_TT.Mutation_Account_To,
                    Description = descbase,
                    OfficeCode = kodeoffice,
                    Trans_TypeCode = "030",
                    MS_AccountTo_Id = ACCHP_TT.Account_Currency_From.Id,
                    CIFNumberFrom = ACCHP_TT.Account_Currency_To.CIFNumber,
                    CIFNumberTo = ACCHP_TT.Account_Currency_From.CIFNumber,
                    Trans_Index = guidTT1.ToString(),
                    RefOfficeCode = kodeoffice,

                };
                m_ACCTransRepository.Create(accTT2);

            }
            



            // A single commit for all rows written by this call.
            UnitOfWork.Commit();


        }


        /// <summary>
        /// The same flow as the other sell methods. The base pair description does not depend on
        /// isTT and is built from the agent name alone, while the type code and the optional fee
        /// pair still follow isTT.
        /// </summary>
        public void Trans_Overseas_Sell_Fee(Pairing_Master_Account ACCHP_Base, Pairing_Master_Account ACCHP_Trans, string agentname, string trxcode, string kodeoffice, Pairing_Master_Account ACCHP_TT, bool isTT, bool IsChangeRate)
        {
            var trxref = Guid.NewGuid();
            // A fresh booking number shared by all rows this call writes.
            Book_AccTrans_No booktrans = m_BookAccTransService.CreateNewBookTransNo(trxcode, trxref);
            var UnitOfWork = m_unitOfWorkFactory.Create();
            string descbase = "";

            // The same reversal of the latest non-VOID booking for trxcode as in the other sell
            // methods.
            if(IsChangeRate == true)
            {
                var LastResult = m_ACCTransRepository.GetAccTransactionsByTranCode(trxcode);
                // Rows whose description contains VOID are ignored when choosing the latest
                // booking number.
                var lasttransno = LastResult.Where(x => !x.Description.Contains("VOID")).OrderByDescending(x => x.AccTrans_No).Select(x => x.AccTrans_No).FirstOrDefault();
                LastResult = LastResult.Where(x => x.AccTrans_No == lasttransno && !x.Description.Contains("VOID")).ToList();
                Account_Transaction voidtrans = null;

                foreach (var itemtrx in LastResult)
                {

                    var trans_index = Guid.NewGuid();
                    voidtrans = new Account_Transaction();
                    voidtrans.MS_Account = itemtrx.MS_Account;
                    voidtrans.MS_Account_Id = itemtrx.MS_Account_Id;
                    // Negating the amount offsets the original leg, for example -40 becomes 40.
                    voidtrans.Mutation_Account = itemtrx.Mutation_Account * -1;
                    voidtrans.OfficeCode = itemtrx.OfficeCode;
                    voidtrans.RefTrans_Code = itemtrx.RefTrans_Code;
                    voidtrans.Status = itemtrx.Status;
                    voidtrans.SubAccType_Id = itemtrx.SubAccType_Id;
                    voidtrans.Trans_TypeCode = itemtrx.Trans_TypeCode;
                    voidtrans.AccTrans_No = booktrans.AccTrans_No;
                    voidtrans.MS_AccountTo_Id = itemtrx.MS_AccountTo_Id;
                    voidtrans.CIFNumberFrom = itemtrx.CIFNumberFrom;
                    voidtrans.CIFNumberTo = itemtrx.CIFNumberTo;
                    voidtrans.Trans_Index = trans_index.ToString();
                    voidtrans.Description = "[VOID FOR CHANGE RATE] " + itemtrx.Description;
                    m_ACCTransRepository.Create(voidtrans);

                }
            }



            // A fixed prefix plus the agent name, with no template lookup. It is the same whether
            // or not isTT is set.
            descbase = "FEE VALAS "+agentname;
            var baseguid1 = Guid.NewGuid();
            // From leg of the base pair, linked to the To leg by baseguid1.
            var accbase1 = new Account_Transaction()
            {
                AccTrans_No = booktrans.AccTrans_No,
                MS_Account = ACCHP_Base.Account_Currency_From,
                RefTrans_Code = trxcode,
                Mutation_Account = ACCHP_Base.Mutation_Account_From,
                Description = descbase,
                OfficeCode = kodeoffice,
                Trans_TypeCode = isTT ? "032" : "022",
                MS_AccountTo_Id = ACCHP_Base.Account_Currency_To.Id,
                CIFNumberFrom = ACCHP_Base.Account_Currency_From.CIFNumber,
                CIFNumberTo = ACCHP_Base.Account_Currency_To.CIFNumber,
                Trans_Index = baseguid1.ToString(),
                RefOfficeCode = kodeoffice,

            };
            m_ACCTransRepository.Create(accbase1);


            // To leg of the base pair, with the account id and CIF numbers pointing back at the
            // From account.
            var accbase2 = new Account_Transaction()
            {
                AccTrans_No = booktrans.AccTrans_No,
                MS_Account = ACCHP_Base.Account_Currency_To,
                RefTrans_Code = trxcode,
                Mutation_Account = ACCHP_Base.Mutation_Account_To,
                Description = descbase,
                OfficeCode = kodeoffice,
                Trans_TypeCode = isTT ? "032" : "022",
                MS_AccountTo_Id = ACCHP_Base.Account_Currency_From.Id,
                CIFNumberFrom = ACCHP_Base.Account_Currency_To.CIFNumber,
                CIFNumberTo = ACCHP_Base.Account_Currency_From.CIFNumber,
                Trans_Index = baseguid1.ToString(),
                RefOfficeCode = kodeoffice,

            };
            m_ACCTransRepository.Create(accbase2);


            // The TT fee pair uses the same template and type "030" as in the other sell methods.
            if (isTT)
            {
                descbase = string.Format(Common_Acc_Trans.InternationalAgent_SellFeeTT_Desc, ACCHP_TT.Mutation_Account_From, trxcode);
                var guidTT1 = Guid.NewGuid();
                var accTT1 = new Account_Transaction()
                {
                    AccTrans_No = booktrans.AccTrans_No,
                    MS_Account = ACCHP_TT.Account_Currency_From,
                    RefTrans_Code = trxcode,
                    Mutation_Account = ACCHP_TT.Mutation_Account_From,
                    Description = descbase,
                    OfficeCode = kodeoffice,
                    Trans_TypeCode = "030",
                    MS_AccountTo_Id = ACCHP_TT.Account_Currency_To.Id,
                    CIFNumberFrom = ACCHP_TT.Account_Currency_From.CIFNumber,
                    CIFNumberTo = ACCHP_TT.Account_Currency_To.CIFNumber,
                    Trans_Index = guidTT1.ToString(),
                    RefOfficeCode = kodeoffice,

                };
                m_ACCTransRepository.Create(accTT1);



                var accTT2 = new Account_Transaction()
                {
                    AccTrans_No = booktrans.AccTrans_No,
                    MS_Account = ACCHP_TT.Account_Currency_To,
                    RefTrans_Code = trxcode,
                    Mutation_Account = ACCHP_TT.Mutation_Account_To,
                    Description = descbase,
                    OfficeCode = kodeoffice,
                    Trans_TypeCode = "030",
                    MS_AccountTo_Id = ACCHP_TT.Account_Currency_From.Id,
                    CIFNumberFrom = ACCHP_TT.Account_Currency_To.CIFNumber,
                    CIFNumberTo = ACCHP_TT.Account_Currency_From.CIFNumber,
                    Trans_Index = guidTT1.ToString(),
                    RefOfficeCode = kodeoffice,

                };
                m_ACCTransRepository.Create(accTT2);

            }
            


            // Commits reversals, the base pair and any fee pair together.
            UnitOfWork.Commit();


        }


        /// <summary>
        /// Books a drop: one BN row followed by an HP pair, all under one new booking number and
        /// type "024". There is no rate-change reversal here.
        /// </summary>
        public void Trans_Overseas_Drop(Pairing_Master_Account ACCBN, Pairing_Master_Account ACCHP, string agentname, string carriername, string trxcode, string kodeoffice, bool IsVoid = false)
        {
            var trxref = Guid.NewGuid();
            Book_AccTrans_No booktrans = m_BookAccTransService.CreateNewBookTransNo(trxcode, trxref);

            // Opened after the booking number is reserved, and committed once at the end.
            var UnitOfWork = m_unitOfWorkFactory.Create();
            string descbn = "";


            // IsVoid only chooses between two description templates. The amounts come from ACCBN
            // as passed, and this method never negates them.
            descbn = IsVoid ? string.Format(Common_Acc_Trans.InternationalAgent_DropBN_DescVoid, carriername, ACCBN.Account_Currency_From.Currency_Code, agentname, ACCBN.Mutation_Account_From) : string.Format(Common_Acc_Trans.InternationalAgent_DropBN_Desc, carriername, ACCBN.Account_Currency_From.Currency_Code, agentname, ACCBN.Mutation_Account_From);
            // The BN row has no partner leg, so this index is used by that single row only.
            var baseguid1 = Guid.NewGuid();
            // Only the To side of ACCBN is posted, using Mutation_Account_To. It is the only row
            // in this file that sets Status, here to 4.
            var accbase1 = new Account_Transaction()
            {
                AccTrans_No = booktrans.AccTrans_No,
                MS_Account = ACCBN.Account_Currency_To,
                RefTrans_Code = trxcode,
                Mutation_Account = ACCBN.Mutation_Account_To,
                Description = descbn,
                OfficeCode = kodeoffice,
                Status = 4,
                Trans_TypeCode = "024",
                MS_AccountTo_Id = ACCBN.Account_Currency_From.Id,
                CIFNumberFrom = ACCBN.Account_Currency_To.CIFNumber,
                CIFNumberTo = ACCBN.Account_Currency_From.CIFNumber,
                Trans_Index = baseguid1.ToString(),
                RefOfficeCode = kodeoffice,

            };
            m_ACCTransRepository.Create(accbase1);

            string descHP = "";
            // As with the BN description, IsVoid only switches the template. The HP amount shown
            // is the To-side mutation of ACCHP.
            descHP = IsVoid ? string.Format(Common_Acc_Trans.InternationalAgent_DropHP_DescVoid, kodeoffice, agentname, ACCHP.Account_Currency_From.Currency_Code, ACCHP.Mutation_Account_To) : string.Format(Common_Acc_Trans.InternationalAgent_DropHP_Desc, kodeoffice, agentname, ACCHP.Account_Currency_From.Currency_Code, ACCHP.Mutation_Account_To);

            // A new GUID replaces the BN row's index, so the HP pair gets its own Trans_Index and
            // is not grouped with the BN row.
            baseguid1 = Guid.NewGuid();
            // From leg of the HP pair, posting Mutation_Account_From on the ACCHP From account.
            var accHP1 = new Account_Transaction()
            {
                AccTrans_No = booktrans.AccTrans_No,
                MS_Account = ACCHP.Account_Currency_From,
                RefTrans_Code = trxcode,
                Mutation_Account = ACCHP.Mutation_Account_From,
                Description = descHP,
                OfficeCode = kodeoffice,
                Trans_TypeCode = "024",
                MS_AccountTo_Id = ACCHP.Account_Currency_To.Id,
                CIFNumberFrom = ACCHP.Account_Currency_From.CIFNumber,
                CIFNumberTo = ACCHP.Account_Currency_To.CIFNumber,
                Trans_Index = baseguid1.ToString(),
                RefOfficeCode = kodeoffice,

            };
            m_ACCTransRepository.Create(accHP1);


            // To leg of the HP pair, sharing the new baseguid1 value with the From leg.
            var accHP2 = new Account_Transaction()
            {
                AccTrans_No = booktrans.AccTrans_No,
                MS_Account = ACCHP.Account_Currency_To,
                RefTrans_Code = trxcode,
                Mutation_Account = ACCHP.Mutation_Account_To,
                Description = descHP,
                OfficeCode = kodeoffice,
                Trans_TypeCode = "024",
                MS_AccountTo_Id = ACCHP.Account_Currency_From.Id,
                CIFNumberFrom = ACCHP.Account_Currency_To.CIFNumber,
                CIFNumberTo = ACCHP.Account_Currency_From.CIFNumber,
                Trans_Index = baseguid1.ToString(),
                RefOfficeCode = kodeoffice,

            };
            m_ACCTransRepository.Create(accHP2);


            // Commits the BN row and the HP pair together.
            UnitOfWork.Commit();




        }
    
    
    }
}
