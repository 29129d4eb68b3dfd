/*
 * Records bank-note sell and buy movements between offices as paired account-transaction rows,
 * then moves those rows through a sent confirmation and a received confirmation. The two ReqTrans
 * methods take a fresh book transaction number and write a from row and a to row for every
 * hard-price pairing and every bank-note pairing under that number, committing once. Bank-note
 * rows are marked SentRequest on one side and ReceiveRequest on the other, and sell and buy swap
 * the sides. The Trans_Sent methods later load the SentRequest rows of a transaction code and move
 * them to ConfimSendRequest. The Trans_Receive methods move ReceiveRequest rows to
 * ConfirmReceiveRequest, add each mutation to the account balances, and write negated copies of
 * the non-default-currency hard-price rows under a second book number.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Dalrilin.CommBus.ACCMT.DAL.Interface;
using Unity;
using Dalrilin.DAL.Interface.UnitOfWork;
using Dalrilin.DAL.Interface.Repositories;
using Dalrilin.CommBus.ACCMT.DomainModel;
using Dalrilin.CommBus.ACCMT.BLL.Interface;
using Dalrilin.BLL;

namespace Dalrilin.CommBus.ACCMT.BLL
{
    public partial class AccountTransactionService : PagingService, IAccountTransService
    {
        /// <summary>
        /// Pada saat office melakukan kirim jual / pembelian maka akan terjadi transaksi pada account MS_master yaitu
        /// di akun currency jual atau beli, dan akun HP jual bahankan beli
        /// </summary>
        /// <param name="BNMsAccs">list jual atau beli hari ini current balance bahkan currency</param>
        /// <param name="HPMsAccs">mutasi untuk hard price</param>
        public void ReqTrans_OfficeSellBankNotes(List<Pairing_Master_Account> BNMsAccs, List<Pairing_Master_Account> HPMsAccs, string ofcname_from, string ofcname_to, string _transcode,
            string kodeOffice)
        {
            // A new GUID goes with the transaction code to obtain the book record. Its AccTrans_No
            // stamps every row written below, so all pairs from one call share a single number.
            Guid trans_id       = Guid.NewGuid();
            Book_AccTrans_No acc_trans_id = m_BookAccTransService.CreateNewBookTransNo(_transcode, trans_id);
            // The unit of work is created after the book number is taken and is committed only
            // once, after both loops. If an exception is thrown inside a loop, Commit is never
            // reached.
            IUnitOfWork Uow     = m_unitOfWorkFactory.Create();
            string trans_Desc   = "";

            Account_Transaction fromAccTrans = null;
            Account_Transaction destAccTrans = null;
            Account_Transaction fromAccTransHP = null;
            Account_Transaction destAccTransHP = null;

            //CreateNewBook  => untuk membuat dan mengambil book id
            //Create Debet/credit
            //Update Status Send Request
            //Commit
            for (int i = 0; i < HPMsAccs.Count; i++)
            {
                // Each hard-price pairing produces two mirrored rows. The from row holds
                // Account_Currency_From and Mutation_Account_From, and the dest row holds the To
                // side.
                Pairing_Master_Account iBNTrans = HPMsAccs[i];
                // The description is formatted from the From account's currency code and the two
                // office names.
                trans_Desc = String.Format(Common_Acc_Trans.OfficeBNBuyHP_Desc,
                                         iBNTrans.Account_Currency_From.Currency_Code,
                                            ofcname_from, ofcname_to);

                // One GUID per pairing is written as Trans_Index on both of its rows and links the
                // two legs. For example, two pairings give four rows with two distinct Trans_Index
                // values, all under the same AccTrans_No.
                Guid Trans_Index_Ref    = Guid.NewGuid();

                fromAccTransHP = new Account_Transaction();
                destAccTransHP = new Account_Transaction();

                // The hard-price rows get no Status here, unlike the bank-note rows below. The
                // status filters used by the later confirmation methods therefore see them only
                // through the entity's default Status.
                fromAccTransHP.AccTrans_No = acc_trans_id.AccTrans_No;
                fromAccTransHP.MS_Account = iBNTrans.Account_Currency_From;
                fromAccTransHP.RefTrans_Code = _transcode;
                fromAccTransHP.Mutation_Account = iBNTrans.Mutation_Account_From;
                fromAccTransHP.Description = trans_Desc;
                fromAccTransHP.OfficeCode = kodeOffice;
                // "006" marks every row written by the sell request, both hard-price and
                // bank-note. The buy request uses "005".
                fromAccTransHP.Trans_TypeCode = "006";
                fromAccTransHP.MS_AccountTo_Id = iBNTrans.Account_Currency_To.Id;
                fromAccTransHP.CIFNumberFrom = iBNTrans.Account_Currency_From.CIFNumber;
                fromAccTransHP.CIFNumberTo = iBNTrans.Account_Currency_To.CIFNumber;
                fromAccTransHP.Trans_Index = Trans_Index_Ref.ToString();
                fromAccTransHP.RefOfficeCode = kodeOffice;
                m_ACCTransRepository.Create(fromAccTransHP);

                destAccTransHP.AccTrans_No = acc_trans_id.AccTrans_No;
                destAccTransHP.MS_Account = iBNTrans.Account_Currency_To;
                destAccTransHP.RefTrans_Code = _transcode;
                destAccTransHP.Mutation_Account = iBNTrans.Mutation_Account_To;
                destAccTransHP.Description = trans_Desc;
                destAccTransHP.OfficeCode = kodeOffice;
                destAccTransHP.Trans_TypeCode = "006";
                // The dest row points MS_AccountTo_Id back at the From account and swaps the two
                // CIF numbers, so each leg names the other as its counterpart.
                destAccTransHP.MS_AccountTo_Id = iBNTrans.Account_Currency_From.Id;
                destAccTransHP.CIFNumberFrom = iBNTrans.Account_Currency_To.CIFNumber;
                destAccTransHP.CIFNumberTo = iBNTrans.Account_Currency_From.CIFNumber;
                destAccTransHP.Trans_Index = Trans_Index_Ref.ToString();
                destAccTransHP.RefOfficeCode = kodeOffice;
                m_ACCTransRepository.Create(destAccTransHP);
            }

            trans_Desc = "";
            // The bank-note pairings are written after the hard-price ones under the same
            // AccTrans_No. They differ in their description format and in carrying a Status.
            for (int i = 0; i < BNMsAccs.Count; i++)
            {
                Pairing_Master_Account iBNTrans = BNMsAccs[i];
                trans_Desc = String.Format(Common_Acc_Trans.OfficeBNSell_Desc,
                                         iBNTrans.Account_Currency_From.Currency_Code,
                                            ofcname_from, ofcname_to);

                Guid Trans_Index_Ref    = Guid.NewGuid();

                fromAccTrans    = new Account_Transaction();
                destAccTrans    = new Account_Transaction();

                fromAccTrans.AccTrans_No = acc_trans_id.AccTrans_No;
                fromAccTrans.MS_Account = iBNTrans.Account_Currency_From;
                fromAccTrans.RefTrans_Code = _transcode;
                fromAccTrans.Mutation_Account = iBNTrans.Mutation_Account_From;
                fromAccTrans.Description = trans_Desc;
                // In a sell request the from leg is SentRequest and the dest leg is
                // ReceiveRequest. The SentRequest load in Trans_Sent_OfficeSellBankNotes therefore
                // picks up the from legs, and Trans_Receive_OfficeSellBankNotes posts the dest
                // legs.
                fromAccTrans.Status = (int)Common_Struct.RecordStatusACCMT.SentRequest;
                fromAccTrans.OfficeCode = kodeOffice;
                fromAccTrans.Trans_TypeCode = "006";
                fromAccTrans.MS_AccountTo_Id = iBNTrans.Account_Currency_To.Id;
                fromAccTrans.CIFNumberFrom = iBNTrans.Account_Currency_From.CIFNumber;
                fromAccTrans.CIFNumberTo = iBNTrans.Account_Currency_To.CIFNumber;
                fromAccTrans.Trans_Index = Trans_Index_Ref.ToString();
                fromAccTrans.RefOfficeCode = kodeOffice;
                m_ACCTransRepository.Create(fromAccTrans);

                destAccTrans.AccTrans_No = acc_trans_id.AccTrans_No;
                destAccTrans.MS_Account = iBNTrans.Account_Currency_To;
                destAccTrans.RefTrans_Code = _transcode;
                destAccTrans.Mutation_Account = iBNTrans.Mutation_Account_To;
                destAccTrans.Description = trans_Desc;
                destAccTrans.Status = (int)Common_Struct.RecordStatusACCMT.ReceiveRequest;
                destAccTrans.OfficeCode = kodeOffice;
                destAccTrans.Trans_TypeCode = "006";
                destAccTrans.MS_AccountTo_Id = iBNTrans.Account_Currency_From.Id;
                destAccTrans.CIFNumberFrom = iBNTrans.Account_Currency_To.CIFNumber;
                destAccTrans.CIFNumberTo = iBNTrans.Account_Currency_From.CIFNumber;
                destAccTrans.Trans_Index = Trans_Index_Ref.ToString();
                destAccTrans.RefOfficeCode = kodeOffice;
                m_ACCTransRepository.Create(destAccTrans);
            }

            // Both loops are committed together. If both lists are empty, the book number is still
            // created but no transaction rows are written.
            Uow.Commit();
        }

        /// <summary>
        /// Pada saat office melakukan kirim beli / jual maka akan terjadi transaksi pada account MS_master yaitu
        /// tabel Acounting transaction hanya mutasi USD, IDR tidak seperti transaksi BNKOffice
        /// </summary>
        /// <param name="BNMsAccs">list jual atau beli hari ini {Current Rate ke bawah}</param>
        /// <param name="HPMsAccs">mutasi untuk hard price {Current Rate ke atas}</param>
        public void ReqTrans_OfficeBuyBankNotes(List<Pairing_Master_Account> BNMsAccs, List<Pairing_Master_Account> HPMsAccs, string ofcname_from, string ofcname_to, string _transcode, string kodeOffice)
        {
            // Follows the same flow as the sell request. It differs in the type code "005", the
            // description format of the bank-note rows, and the reversed statuses.
            Guid trans_id = Guid.NewGuid();
            Book_AccTrans_No acc_trans_id = m_BookAccTransService.CreateNewBookTransNo(_transcode, trans_id);
            IUnitOfWork Uow = m_unitOfWorkFactory.Create();
            string trans_Desc = "";

            Account_Transaction fromAccTrans = null;
            Account_Transaction destAccTrans = null;
            Account_Transaction fromAccTransHP = null;
            Account_Transaction destAccTransHP = null;

            //CreateNewBook  => untuk membuat dan mengambil book id
            //Create Debet/credit
            //Update Status Send Request
            //Commit
            for (int i = 0; i < HPMsAccs.Count; i++)
            {
                Pairing_Master_Account iBNTrans = HPMsAccs[i];
                // The hard-price rows use the same OfficeBNBuyHP_Desc format as in the sell
                // request, so hard-price rows of both flows share one description pattern.
                trans_Desc = String.Format(Common_Acc_Trans.OfficeBNBuyHP_Desc,
                                         iBNTrans.Account_Currency_From.Currency_Code,
                                            ofcname_from, ofcname_to);

                Guid Trans_Index_Ref = Guid.NewGuid();

                fromAccTransHP = new Account_Transaction();
                destAccTransHP = new Account_Transaction();

                fromAccTransHP.AccTrans_No = acc_trans_id.AccTrans_No;
                fromAccTransHP.MS_Account = iBNTrans.Account_Currency_From;
                fromAccTransHP.RefTrans_Code = _transcode;
                fromAccTransHP.Mutation_Account = iBNTrans.Mutation_Account_From;
                fromAccTransHP.Description = trans_Desc;
                fromAccTransHP.OfficeCode = kodeOffice;
                // "005" marks every row of the buy request and the hard-price reversals later
                // written by Trans_Receive_OfficeBuyBankNotes.
                fromAccTransHP.Trans_TypeCode = "005";
                fromAccTransHP.MS_AccountTo_Id = iBNTrans.Account_Currency_To.Id;
                fromAccTransHP.CIFNumberFrom = iBNTrans.Account_Currency_From.CIFNumber;
                fromAccTransHP.CIFNumberTo = iBNTrans.Account_Currency_To.CIFNumber;
                fromAccTransHP.Trans_Index = Trans_Index_Ref.ToString();
                fromAccTransHP.RefOfficeCode = kodeOffice;
                m_ACCTransRepository.Create(fromAccTransHP);

                destAccTransHP.AccTrans_No = acc_trans_id.AccTrans_No;
                destAccTransHP.MS_Account = iBNTrans.Account_Currency_To;
                destAccTransHP.RefTrans_Code = _transcode;
                destAccTransHP.Mutation_Account = iBNTrans.Mutation_Account_To;
                destAccTransHP.Description = trans_Desc;
                destAccTransHP.OfficeCode = kodeOffice;
                destAccTransHP.Trans_TypeCode = "005";
                destAccTransHP.MS_AccountTo_Id = iBNTrans.Account_Currency_From.Id;
                destAccTransHP.CIFNumberFrom = iBNTrans.Account_Currency_To.CIFNumber;
                destAccTransHP.CIFNumberTo = iBNTrans.Account_Currency_From.CIFNumber;
                destAccTransHP.Trans_Index = Trans_Index_Ref.ToString();
                destAccTransHP.RefOfficeCode = kodeOffice;
                m_ACCTransRepository.Create(destAccTransHP);
            }

            trans_Desc = "";
            for (int i = 0; i < BNMsAccs.Count; i++)
            {
                Pairing_Master_Account iBNTrans = BNMsAccs[i];
                trans_Desc = String.Format(Common_Acc_Trans.OfficeBNBuy_Desc,
                                         iBNTrans.Account_Currency_From.Currency_Code,
                                            ofcname_from, ofcname_to);

                Guid Trans_Index_Ref = Guid.NewGuid();

                fromAccTrans = new Account_Transaction();
                destAccTrans = new Account_Transaction();

                fromAccTrans.AccTrans_No = acc_trans_id.AccTrans_No;
                fromAccTrans.MS_Account = iBNTrans.Account_Currency_From;
                fromAccTrans.RefTrans_Code = _transcode;
                fromAccTrans.Mutation_Account = iBNTrans.Mutation_Account_From;
                fromAccTrans.Description = trans_Desc;
                // Buy reverses the sell sides: the from leg is ReceiveRequest and the dest leg is
                // SentRequest. The confirm-send step therefore acts on dest legs and the
                // confirm-receive step on from legs.
                fromAccTrans.Status = (int)Common_Struct.RecordStatusACCMT.ReceiveRequest;
                fromAccTrans.OfficeCode = kodeOffice;
                fromAccTrans.Trans_TypeCode = "005";
                fromAccTrans.MS_AccountTo_Id = iBNTrans.Account_Currency_To.Id;
                fromAccTrans.CIFNumberFrom = iBNTrans.Account_Currency_From.CIFNumber;
                fromAccTrans.CIFNumberTo = iBNTrans.Account_Currency_To.CIFNumber;
                fromAccTrans.Trans_Index = Trans_Index_Ref.ToString();
                fromAccTrans.RefOfficeCode = kodeOffice;
                m_ACCTransRepository.Create(fromAccTrans);

                destAccTrans.AccTrans_No = acc_trans_id.AccTrans_No;
                destAccTrans.MS_Account = iBNTrans.Account_Currency_To;
                destAccTrans.RefTrans_Code = _transcode;
                destAccTrans.Mutation_Account = iBNTrans.Mutation_Account_To;
                destAccTrans.Description = trans_Desc;
                destAccTrans.Status = (int)Common_Struct.RecordStatusACCMT.SentRequest;
                destAccTrans.OfficeCode = kodeOffice;
                destAccTrans.Trans_TypeCode = "005";
                destAccTrans.MS_AccountTo_Id = iBNTrans.Account_Currency_From.Id;
                destAccTrans.CIFNumberFrom = iBNTrans.Account_Currency_To.CIFNumber;
                destAccTrans.CIFNumberTo = iBNTrans.Account_Currency_From.CIFNumber;
                destAccTrans.Trans_Index = Trans_Index_Ref.ToString();
                destAccTrans.RefOfficeCode = kodeOffice;
                m_ACCTransRepository.Create(destAccTrans);
            }

            Uow.Commit();
        }

        /// <summary>
        /// confirm sent beli / jual office ke vendor
        /// </summary>
        /// <param name="userid"></param>
        /// <param name="trxcode"></param>
        /// <param name="data_recv"></param>
        public void Trans_Sent_OfficeSellBankNotes(Int64 userid, string trxcode, RecvAccList data_recv)
        {
            // Rows of this transaction code still in SentRequest are loaded before the unit of
            // work is created. In the sell flow these are the from legs written by
            // ReqTrans_OfficeSellBankNotes.
            IList<Account_Transaction> ilistAccTrans = m_ACCTransRepository.GetAccTransactionsListForUpdate(trxcode,
                (int)Common_Struct.RecordStatusACCMT.SentRequest);

            IUnitOfWork Uow = m_unitOfWorkFactory.Create();

            foreach (Account_Transaction iAccTrans in ilistAccTrans)
            {
                // Null entries in the returned list are skipped and not updated.
                if (iAccTrans != null)
                {
                    RecvAcc iRecvAcc = data_recv.Daftar_bn_recv.Where(x => x.Ref_AccFrom_Id == iAccTrans.MS_Account_Id &
                        x.Amount_SentRecv == (Math.Abs(iAccTrans.Mutation_Account) * -1)).FirstOrDefault();

                    // Only the status changes at this step, and no balance is touched. Balances
                    // are posted by the Trans_Receive methods. A row moved to ConfimSendRequest no
                    // longer matches the SentRequest load, so a repeated call for the same code
                    // has nothing left to update.
                    iAccTrans.Status = (int)Common_Struct.RecordStatusACCMT.ConfimSendRequest;
                    m_ACCTransRepository.Update(iAccTrans);
                }
            }

            Uow.Commit();
        }

        /// <summary>
        /// confirm sent beli office ke vendor
        /// </summary>
        /// <param name="userid"></param>
        /// <param name="trxcode"></param>
        /// <param name="data_recv"></param>
        public void Trans_Sent_OfficeBuyBankNotes(Int64 userid, string trxcode, RecvAccList data_recv)
        {
            // Same load as the sell confirm-send. For a buy transaction the SentRequest rows are
            // the dest legs.
            IList<Account_Transaction> ilistAccTrans = m_ACCTransRepository.GetAccTransactionsListForUpdate(trxcode,
                (int)Common_Struct.RecordStatusACCMT.SentRequest);

            IUnitOfWork Uow = m_unitOfWorkFactory.Create();

            foreach (Account_Transaction iAccTrans in ilistAccTrans)
            {
                if (iAccTrans != null)
                {
                    RecvAcc iRecvAcc = data_recv.Daftar_bn_recv.Where(x => x.Ref_AccTo_Id == iAccTrans.MS_Account_Id &
                       x.Amount_SentRecv == (Math.Abs(iAccTrans.Mutation_Account) * -1)).FirstOrDefault();

                    RecvAcc iRecvAccHP = data_recv.Daftar_bn_recv.Where(x => x.Ref_AccTo_Id == iAccTrans.MS_Account_Id).FirstOrDefault();

                    // As in the sell confirm-send, the only change written is the status. Balances
                    // wait for Trans_Receive_OfficeBuyBankNotes.
                    iAccTrans.Status = (int)Common_Struct.RecordStatusACCMT.ConfimSendRequest;
                    m_ACCTransRepository.Update(iAccTrans);
                }
            }

            Uow.Commit();
        }

        /// <summary>
        /// confirm receive beli / jual office ke vendor
        /// </summary>
        /// <param name="userid"></param>
        /// <param name="trxcode"></param>
        /// <param name="data_recv"></param>
        public void Trans_Receive_OfficeSellBankNotes(Int64 userid, string trxcode, RecvAccList data_recv, string defaultkurs)
        {
            // All rows of the transaction code are loaded whatever their status and then split in
            // memory into the two working lists below. Both lists hold the same row objects.
            IList<Account_Transaction> ilistAccTrans = m_ACCTransRepository.GetAccTransactionsByTranCode(trxcode);

            // For a sell transaction the ReceiveRequest rows are the dest legs written by
            // ReqTrans_OfficeSellBankNotes.
            IList<Account_Transaction> ilistAccTransExceptHP = ilistAccTrans.Where(x => x.Status == (int)Common_Struct.RecordStatusACCMT.ReceiveRequest).ToList();


            //HP Account
            Account_Type ACCTypeHP = m_AccountTypeTypeRepository.GetAccTypeByCode("003");
            // Account type "003" is looked up, and rows on accounts of that type whose currency
            // differs from defaultkurs are selected, whatever their status. If the lookup yields
            // null, reading ACCTypeHP.Id throws. Rows on type "003" accounts in the default
            // currency are never reversed.
            IList<Account_Transaction> ilistAccTransHP = ilistAccTrans.Where(x => x.MS_Account.Acc_Type_Id == ACCTypeHP.Id && x.MS_Account.Currency_Code != defaultkurs).ToList();

            // A second book number is taken for the same transaction code. It numbers only the
            // reversal rows created in the last loop, not the rows updated in place.
            Guid trans_id = Guid.NewGuid();
            Book_AccTrans_No acc_trans_id = m_BookAccTransService.CreateNewBookTransNo(trxcode, trans_id);

            IUnitOfWork Uow = m_unitOfWorkFactory.Create();

            // In the sell flow only the rows still in ReceiveRequest are confirmed and posted to
            // balances.
            foreach (Account_Transaction iAccTrans in ilistAccTransExceptHP)
            {
                if (iAccTrans != null)
                {
                    RecvAcc iRecvAcc = data_recv.Daftar_bn_recv.Where(x => x.Ref_AccTo_Id == iAccTrans.MS_Account_Id &
                                    x.Amount_SentRecv == iAccTrans.Mutation_Account).FirstOrDefault();

                    iAccTrans.Status = (int)Common_Struct.RecordStatusACCMT.ConfirmReceiveRequest;

                    // The confirmed mutation is added to the master account's System_Balance. For
                    // example, a balance of 1,000 with a mutation of -250 becomes 750.
                    iAccTrans.MS_Account.System_Balance = iAccTrans.MS_Account.System_Balance + iAccTrans.Mutation_Account;

                    // The system sub-account is looked up by the master account id and moved by
                    // the same mutation, so it drops by 250 in the example above. If no
                    // sub-account is returned, the next line throws.
                    SubAccount_Type sub_acc_type = m_SubAccTypeRepository.GetSystemSubAccType(iAccTrans.MS_Account.Id);
                    sub_acc_type.Balance = sub_acc_type.Balance + iAccTrans.Mutation_Account;

                    m_ACCTransRepository.Update(iAccTrans);
                    m_SubAccTypeRepository.Update(sub_acc_type);
                }
            }

            // For each selected hard-price row, a new row is created with the mutation negated, so
            // 500 becomes -500, under the new book number and type "006". Trans_Index, the CIF
            // numbers and MS_AccountTo_Id are not copied onto it, and no balance changes for these
            // rows. Status is copied as it stands after the first loop, so a row in both lists
            // passes on ConfirmReceiveRequest.
            foreach (Account_Transaction iAccTrans in ilistAccTransHP)
            {
                m_ACCTransRepository.Create(new Account_Transaction()
                {
                    AccTrans_No = acc_trans_id.AccTrans_No,
                    Description = iAccTrans.Description,
                    MS_Account_Id = iAccTrans.MS_Account_Id,
                    MS_Account = iAccTrans.MS_Account,
                    Mutation_Account = iAccTrans.Mutation_Account * -1,
                    OfficeCode = iAccTrans.OfficeCode,
                    RefTrans_Code = iAccTrans.RefTrans_Code,
                    Status = iAccTrans.Status,
                    Trans_TypeCode = "006",
                });
            }

            // Status changes, balance updates and reversal rows are committed together in one
            // commit.
            Uow.Commit();
        }

        /// <summary>
        /// confirm receive beli office ke vendor
        /// </summary>
        /// <param name="userid"></param>
        /// <param name="trxcode"></param>
        /// <param name="data_recv"></param>
        public void Trans_Receive_OfficeBuyBankNotes(Int64 userid, string trxcode, RecvAccList data_recv, string defaultkurs)
        {
            // Mirrors the sell receive step. For a buy transaction the ReceiveRequest rows are the
            // from legs written by ReqTrans_OfficeBuyBankNotes.
            IList<Account_Transaction> ilistAccTrans = m_ACCTransRepository.GetAccTransactionsByTranCode(trxcode);

            IList<Account_Transaction> ilistAccTransExceptHP = ilistAccTrans.Where(x => x.Status == (int)Common_Struct.RecordStatusACCMT.ReceiveRequest).ToList();

            //HP Account
            Account_Type ACCTypeHP = m_AccountTypeTypeRepository.GetAccTypeByCode("003");
            // Uses the same hard-price selection as the sell receive step: type "003" accounts
            // outside defaultkurs, whatever their status.
            IList<Account_Transaction> ilistAccTransHP = ilistAccTrans.Where(x => x.MS_Account.Acc_Type_Id == ACCTypeHP.Id && x.MS_Account.Currency_Code != defaultkurs).ToList();

            Guid trans_id = Guid.NewGuid();
            // This second book number numbers only the reversal rows below, as in the sell receive
            // step.
            Book_AccTrans_No acc_trans_id = m_BookAccTransService.CreateNewBookTransNo(trxcode, trans_id);

            IUnitOfWork Uow = m_unitOfWorkFactory.Create();

            foreach (Account_Transaction iAccTrans in ilistAccTransExceptHP)
            {
                if (iAccTrans != null)
                {
                    RecvAcc iRecvAcc = data_recv.Daftar_bn_recv.Where(x => x.Ref_AccFrom_Id == iAccTrans.MS_Account_Id &
                                x.Amount_SentRecv == iAccTrans.Mutation_Account).FirstOrDefault();

                    // The status becomes ConfirmReceiveRequest. The mutation is then added to both
                    // the account's System_Balance and its system sub-account balance, in the same
                    // way as the sell receive step.
                    iAccTrans.Status = (int)Common_Struct.RecordStatusACCMT.ConfirmReceiveRequest;

                    iAccTrans.MS_Account.System_Balance = iAccTrans.MS_Account.System_Balance + iAccTrans.Mutation_Account;

                    SubAccount_Type sub_acc_type = m_SubAccTypeRepository.GetSystemSubAccType(iAccTrans.MS_Account.Id);
                    sub_acc_type.Balance = sub_acc_type.Balance + iAccTrans.Mutation_Account;

                    m_ACCTransRepository.Update(iAccTrans);
                    m_SubAccTypeRepository.Update(sub_acc_type);
                }
            }

            // The reversal rows here carry "005", matching the buy request's type code. Otherwise
            // they are built as in the sell receive step, with the mutation negated and the status
            // copied after the first loop.
            foreach (Account_Transaction iAccTrans in ilistAccTransHP)
            {
                m_ACCTransRepository.Create(new Account_Transaction()
                {
                    AccTrans_No = acc_trans_id.AccTrans_No,
                    Description = iAccTrans.Description,
                    MS_Account_Id = iAccTrans.MS_Account_Id,
                    MS_Account = iAccTrans.MS_Account,
                    Mutation_Account = iAccTrans.Mutation_Account * -1,
                    OfficeCode = iAccTrans.OfficeCode,
                    RefTrans_Code = iAccTrans.RefTrans_Code,
                    Status = iAccTrans.Status,
                    Trans_TypeCode = "005",
                });
            }

            // The updates and reversal rows of this confirmation are persisted in a single commit.
            Uow.Commit();
        }
    }
}
