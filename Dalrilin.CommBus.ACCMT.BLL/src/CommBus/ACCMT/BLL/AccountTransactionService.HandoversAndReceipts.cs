/*
 * Records paired account transactions for bank-note receipts and handovers. Each ledger movement
 * is written as two Account_Transaction rows, one per side of a Pairing_Master_Account, which
 * share a Trans_Index and point at each other's account and CIF number. Each public method first
 * gets a new book transaction number from m_BookAccTransService for the given trxcode, then
 * creates a unit of work, adds and updates rows through m_ACCTransRepository, and calls Commit as
 * its last statement. The two receipt methods also move entries already booked under the same
 * trxcode between status values, first per pairing by account and status and then in a sweep over
 * every entry of that trxcode. All rows written by one call share the same AccTrans_No,
 * RefTrans_Code, Trans_TypeCode "001", OfficeCode and RefOfficeCode.
 */
namespace Dalrilin.CommBus.ACCMT.BLL
{
    using Interface;
    using DAL.Interface;
    using DomainModel;
    using Dalrilin.BLL;
    using Dalrilin.DAL.Interface.UnitOfWork;
    using Dalrilin.Exception;
    using System;
    using System.Collections.Generic;

    public partial class AccountTransactionService : PagingService, IAccountTransService
    {
        /// <summary>
        /// Posts a receipt in three passes. The AccHP pass writes entry pairs. The AccBN pass
        /// changes the status of the entries booked earlier and may add pairs. A final sweep
        /// changes statuses across all entries of trxcode. Commit is called only after all three
        /// passes have run.
        /// </summary>
        public void Trans_WeBuyPenerimaanBankNotes(List<Pairing_Master_Account> AccHP, List<Pairing_Master_Account> AccBN, Pairing_Master_Account AccHPIDR, String namaoffice, String namacust, string trxcode, string kodeOffice)
        {
            Guid guidTransNo = Guid.NewGuid();
            // A fresh Guid is passed with trxcode to get the book transaction number. Its
            // AccTrans_No is stamped on every row this call creates, so all rows of this receipt
            // group under one number.
            var accTransNo = m_BookAccTransService.CreateNewBookTransNo(trxcode, guidTransNo);
            // The unit of work is created only after the book number has been obtained. The Commit
            // at the end is its only completion point, so an exception thrown anywhere in between
            // means Commit is never reached.
            IUnitOfWork unitOfWork = this.m_unitOfWorkFactory.Create();

            // Both descriptions are reassigned in every branch before a row reads them, so these
            // empty initial values never reach a stored row.
            String Description = "";
            String DescriptionSelisih = "";
            decimal mutsel = 0;
            foreach (Pairing_Master_Account acc in AccHP)
            {
                // mutsel is the negated sum of the recorded and planned From mutations, so it is
                // zero exactly when the two cancel out. For example, RealMutation_Account_From
                // -500 with Mutation_Account_From 500 gives 0, while -500 with 450 gives (-50) *
                // -1 = 50.
                mutsel = (acc.RealMutation_Account_From + acc.Mutation_Account_From) * -1;
                // One Trans_Index links the two rows of a pair. The branch with an adjustment
                // draws a second index before its second pair, so each pair keeps an index of its
                // own.
                Guid guidTransIndex = Guid.NewGuid();
                // With no planned From mutation, the real amounts are booked crossed. The From
                // account row takes RealMutation_Account_To and the To account row takes
                // RealMutation_Account_From.
                if (acc.Mutation_Account_From == 0)
                {
                    //HP TIDAK DITRANSAKSI
                    Description = String.Format(Common_Acc_Trans.WeBuyTidakTerimaHP_Desc, acc.Account_Currency_From.Currency_Code, namaoffice, namacust);


                    // The rows of a pair mirror each other. One row's MS_Account is the account
                    // whose Id is the other row's MS_AccountTo_Id, and CIFNumberFrom and
                    // CIFNumberTo are swapped between them. Rows from the AccHP pass get no
                    // Status, unlike those from the AccBN pass.
                    Account_Transaction t_acc = new Account_Transaction()
                    {
                        AccTrans_No = accTransNo.AccTrans_No,
                        MS_Account = acc.Account_Currency_From,
                        RefTrans_Code = trxcode,
                        Mutation_Account = acc.RealMutation_Account_To,
                        Description = Description,
                        OfficeCode = kodeOffice,

                        Trans_TypeCode = "001",
                        MS_AccountTo_Id = acc.Account_Currency_To.Id,
                        CIFNumberFrom = acc.Account_Currency_From.CIFNumber,
                        CIFNumberTo = acc.Account_Currency_To.CIFNumber,
                        Trans_Index = guidTransIndex.ToString(),
                        RefOfficeCode = kodeOffice
                    };

                    m_ACCTransRepository.Create(t_acc);

                    // In every pair in this file the From side is created first and the To side
                    // second, with the same description on both rows.
                    Account_Transaction t_acc2 = new Account_Transaction()
                    {
                        AccTrans_No = accTransNo.AccTrans_No,
                        MS_Account = acc.Account_Currency_To,
                        RefTrans_Code = trxcode,
                        Mutation_Account = acc.RealMutation_Account_From,
                        Description = Description,
                        OfficeCode = kodeOffice,
                        Trans_TypeCode = "001",
                        MS_AccountTo_Id = acc.Account_Currency_From.Id,
                        CIFNumberFrom = acc.Account_Currency_To.CIFNumber,
                        CIFNumberTo = acc.Account_Currency_From.CIFNumber,
                        Trans_Index = guidTransIndex.ToString(),
                        RefOfficeCode = kodeOffice
                    };

                    m_ACCTransRepository.Create(t_acc2);
                }
                else
                {
                    // A nonzero planned mutation leads to one of two outcomes. If mutsel is zero,
                    // a single pair of planned amounts is written. Otherwise an adjustment pair is
                    // written first, followed by a pair of planned amounts.
                    if (mutsel == 0)
                    {
                        //TIDAK ADA SELISIH
                        Description = String.Format(Common_Acc_Trans.WeBuyPenerimaanHP_Desc, acc.Account_Currency_From.Currency_Code, namaoffice, namacust);
                        //HP DITERIMA
                        Account_Transaction t_acc = new Account_Transaction()
                        {
                            AccTrans_No = accTransNo.AccTrans_No,
                            MS_Account = acc.Account_Currency_From,
                            RefTrans_Code = trxcode,
                            Mutation_Account = acc.Mutation_Account_From,
                            Description = Description,
                            OfficeCode = kodeOffice,
                            Trans_TypeCode = "001",
                            MS_AccountTo_Id = acc.Account_Currency_To.Id,
                            CIFNumberFrom = acc.Account_Currency_From.CIFNumber,
                            CIFNumberTo = acc.Account_Currency_To.CIFNumber,
                            Trans_Index = guidTransIndex.ToString(),
                            RefOfficeCode = kodeOffice
                        };

                        m_ACCTransRepository.Create(t_acc);

                        Account_Transaction t_acc2 = new Account_Transaction()
                        {
                            AccTrans_No = accTransNo.AccTrans_No,
                            MS_Account = acc.Account_Currency_To,
                            RefTrans_Code = trxcode,
                            Mutation_Account = acc.Mutation_Account_To,
                            Description = Description,
                            OfficeCode = kodeOffice,
                            Trans_TypeCode = "001",
                            MS_AccountTo_Id = acc.Account_Currency_From.Id,
                            CIFNumberFrom = acc.Account_Currency_To.CIFNumber,
                            CIFNumberTo = acc.Account_Currency_From.CIFNumber,
                            Trans_Index = guidTransIndex.ToString(),
                            RefOfficeCode = kodeOffice
                        };

                        m_ACCTransRepository.Create(t_acc2);
                    }
                    else
                    {
                        //ADA SELISIH
                        //MEMBUAT PENYERAHAN BN YANG BARU
                        Description = String.Format(Common_Acc_Trans.WeBuyPenerimaanHPNew_Desc, acc.Account_Currency_From.Currency_Code,
                                                                                       namaoffice,
                                                                                       namacust,
                                                                                       acc.Mutation_Account_From.ToString());

                        //MEMBUAT ADJUSTMENT SELISIH
                        DescriptionSelisih = String.Format(Common_Acc_Trans.WeBuyPenerimaanHPAdjust_Desc, acc.Account_Currency_From.Currency_Code,
                                                                                       namaoffice,
                                                                                       namacust,
                                                                                       (mutsel * -1).ToString());

                        // The adjustment books mutsel on the From account and its negation on the
                        // To account, so the pair sums to zero. With real -500 and planned 450,
                        // mutsel is 50: the From row gets 50, the To row gets -50, and the
                        // adjustment description shows -50.
                        Account_Transaction t_accSelisih = new Account_Transaction()
                        {
                            AccTrans_No = accTransNo.AccTrans_No,
                            MS_Account = acc.Account_Currency_From,
                            RefTrans_Code = trxcode,
                            Mutation_Account = mutsel,
                            Description = DescriptionSelisih,
                            OfficeCode = kodeOffice,
                            Trans_TypeCode = "001",
                            MS_AccountTo_Id = acc.Account_Currency_To.Id,
                            CIFNumberFrom = acc.Account_Currency_From.CIFNumber,
                            CIFNumberTo = acc.Account_Currency_To.CIFNumber,
                            Trans_Index = guidTransIndex.ToString(),
                            RefOfficeCode = kodeOffice
                        };

                        m_ACCTransRepository.Create(t_accSelisih);

                        // The To-side amount is read back from the From-side row just built, so
                        // the two adjustment rows always carry opposite amounts.
                        Account_Transaction t_accSelisih2 = new Account_Transaction()
                        {
                            AccTrans_No = accTransNo.AccTrans_No,
                            MS_Account = acc.Account_Currency_To,
                            RefTrans_Code = trxcode,
                            Mutation_Account = t_accSelisih.Mutation_Account * -1,
                            Description = DescriptionSelisih,
                            OfficeCode = kodeOffice,
                            Trans_TypeCode = "001",
                            MS_AccountTo_Id = acc.Account_Currency_From.Id,
                            CIFNumberFrom = acc.Account_Currency_To.CIFNumber,
                            CIFNumberTo = acc.Account_Currency_From.CIFNumber,
                            Trans_Index = guidTransIndex.ToString(),
                            RefOfficeCode = kodeOffice
                        };

                        m_ACCTransRepository.Create(t_accSelisih2);

                        //MEMBUAT PENYERAHAN BN YANG BARU

                        Description = String.Format(Common_Acc_Trans.WeBuyPenerimaanHPNew_Desc, acc.Account_Currency_From.Currency_Code,
                                                                                       namaoffice,
                                                                                       namacust,
                                                                                       acc.Mutation_Account_From.ToString());
                        // A new index separates the planned-amount pair from the adjustment pair
                        // above, so the two pairs can be told apart by Trans_Index even though
                        // they share AccTrans_No.
                        guidTransIndex = Guid.NewGuid();

                        // After the adjustment, the planned amounts are booked exactly as in the
                        // branch where mutsel is zero, with the From account taking
                        // Mutation_Account_From and the To account taking Mutation_Account_To.
                        Account_Transaction t_acc = new Account_Transaction()
                        {
                            AccTrans_No = accTransNo.AccTrans_No,
                            MS_Account = acc.Account_Currency_From,
                            RefTrans_Code = trxcode,
                            Mutation_Account = acc.Mutation_Account_From,
                            Description = Description,
                            OfficeCode = kodeOffice,

                            Trans_TypeCode = "001",
                            MS_AccountTo_Id = acc.Account_Currency_To.Id,
                            CIFNumberFrom = acc.Account_Currency_From.CIFNumber,
                            CIFNumberTo = acc.Account_Currency_To.CIFNumber,
                            Trans_Index = guidTransIndex.ToString(),
                            RefOfficeCode = kodeOffice
                        };

                        m_ACCTransRepository.Create(t_acc);

                        Account_Transaction t_acc2 = new Account_Transaction()
                        {
                            AccTrans_No = accTransNo.AccTrans_No,
                            MS_Account = acc.Account_Currency_To,
                            RefTrans_Code = trxcode,
                            Mutation_Account = acc.Mutation_Account_To,
                            Description = Description,
                            OfficeCode = kodeOffice,
                            Trans_TypeCode = "001",
                            MS_AccountTo_Id = acc.Account_Currency_From.Id,
                            CIFNumberFrom = acc.Account_Currency_To.CIFNumber,
                            CIFNumberTo = acc.Account_Currency_From.CIFNumber,
                            Trans_Index = guidTransIndex.ToString(),
                            RefOfficeCode = kodeOffice
                        };

                        m_ACCTransRepository.Create(t_acc2);
                    }
                }
            }
            mutsel = 0;
            // The AccBN pass uses the same mutsel formula. It also changes the status of two
            // entries booked earlier for each pairing, and it does so before deciding whether to
            // add rows.
            foreach (Pairing_Master_Account acc in AccBN)
            {
                mutsel = (acc.RealMutation_Account_From + acc.Mutation_Account_From) * -1;
                //DESCRIPTION KONDISI AWAL, NANTINYA BISA DIBUAT MENJADI KONDISI TERIMA BN
                Description = String.Format(Common_Acc_Trans.WeBuyTidakTerimaBN_Desc, acc.Account_Currency_From.Currency_Code,
                                                                               namaoffice,
                                                                               namacust,
                                                                               acc.RealMutation_Account_To.ToString());

                // Under trxcode, the From account's entry is looked up with status 3 and the To
                // account's entry with status 2. Both results have their Status set directly, so
                // both lookups must return an entry. After the update, the From entry holds 4 and
                // the To entry holds 1, the same mapping the final sweep applies.
                Account_Transaction accSC = m_ACCTransRepository.GetAccTransactionsForUpdate(trxcode, acc.Account_Currency_From.Id, 3);
                Account_Transaction accSD = m_ACCTransRepository.GetAccTransactionsForUpdate(trxcode, acc.Account_Currency_To.Id, 2);

                accSC.Status = 4;
                accSD.Status = 1;

                m_ACCTransRepository.Update(accSC);
                m_ACCTransRepository.Update(accSD);

                // This index is shared by whichever pair this pairing writes. When the pairing
                // writes no pair, the Guid is not stored anywhere.
                Guid accTransIndex = Guid.NewGuid();
                // With no planned From mutation, the crossed real amounts are written as in the
                // AccHP pass. Here the statuses are explicit: 4 on the From row and 1 on the To
                // row, matching the values the looked-up entries were just moved to.
                if (acc.Mutation_Account_From == 0)
                {
                    //HP TIDAK DITRANSAKSI
                    Account_Transaction t_acc1 = new Account_Transaction()
                    {
                        AccTrans_No = accTransNo.AccTrans_No,
                        MS_Account = acc.Account_Currency_From,
                        RefTrans_Code = trxcode,
                        Mutation_Account = acc.RealMutation_Account_To,
                        Description = Description,
                        Status = 4,
                        OfficeCode = kodeOffice,
                        Trans_TypeCode = "001",
                        MS_AccountTo_Id = acc.Account_Currency_To.Id,
                        CIFNumberFrom = acc.Account_Currency_From.CIFNumber,
                        CIFNumberTo = acc.Account_Currency_To.CIFNumber,
                        Trans_Index = accTransIndex.ToString(),
                        RefOfficeCode = kodeOffice
                    };

                    m_ACCTransRepository.Create(t_acc1);

                    Account_Transaction t_acc2 = new Account_Transaction()
                    {
                        AccTrans_No = accTransNo.AccTrans_No,
                        MS_Account = acc.Account_Currency_To,
                        RefTrans_Code = trxcode,
                        Mutation_Account = acc.RealMutation_Account_From,
                        Description = Description,
                        Status = 1,
                        OfficeCode = kodeOffice,
                        Trans_TypeCode = "001",
                        MS_AccountTo_Id = acc.Account_Currency_From.Id,
                        CIFNumberFrom = acc.Account_Currency_To.CIFNumber,
                        CIFNumberTo = acc.Account_Currency_From.CIFNumber,
                        Trans_Index = accTransIndex.ToString(),
                        RefOfficeCode = kodeOffice
                    };

                    m_ACCTransRepository.Create(t_acc2);
                }
                else
                {
                    // With a nonzero planned mutation, a pair is written only when mutsel is
                    // nonzero. When the real and planned From amounts cancel out, this pairing
                    // adds no rows, and only the two status updates above take effect.
                    if (mutsel != 0)
                    {
                        //ADA SELISIH

                        DescriptionSelisih = String.Format(Common_Acc_Trans.WeBuyPenerimaanBNAdjust_Desc, acc.Account_Currency_From.Currency_Code,
                                                                                       namaoffice,
                                                                                       namacust,
                                                                                       (mutsel * -1).ToString());

                        // The adjustment pair gets statuses 4 and 1 like the crossed pair.
                        // Example: real -300 and planned 320 give mutsel -20, so the From row gets
                        // -20, the To row gets 20, and the description shows 20.
                        Account_Transaction t_accSelisih = new Account_Transaction()
                        {
                            AccTrans_No = accTransNo.AccTrans_No,
                            MS_Account = acc.Account_Currency_From,
                            RefTrans_Code = trxcode,
                            Mutation_Account = mutsel,
                            Description = DescriptionSelisih,
                            Status = 4,
                            OfficeCode = kodeOffice,
                            Trans_TypeCode = "001",
                            MS_AccountTo_Id = acc.Account_Currency_To.Id,
                            CIFNumberFrom = acc.Account_Currency_From.CIFNumber,
                            CIFNumberTo = acc.Account_Currency_To.CIFNumber,
                            Trans_Index = accTransIndex.ToString(),
                            RefOfficeCode = kodeOffice
                        };

                        m_ACCTransRepository.Create(t_accSelisih);

                        Account_Transaction t_accSelisih2 = new Account_Transaction()
                        {
                            AccTrans_No = accTransNo.AccTrans_No,
                            MS_Account = acc.Account_Currency_To,
                            RefTrans_Code = trxcode,
                            Mutation_Account = t_accSelisih.Mutation_Account * -1,
                            Description = DescriptionSelisih,
                            Status = 1,
                            OfficeCode = kodeOffice,
                            Trans_TypeCode = "001",
                            MS_AccountTo_Id = acc.Account_Currency_From.Id,
                            CIFNumberFrom = acc.Account_Currency_To.CIFNumber,
                            CIFNumberTo = acc.Account_Currency_From.CIFNumber,
                            Trans_Index = accTransIndex.ToString(),
                            RefOfficeCode = kodeOffice
                        };

                        m_ACCTransRepository.Create(t_accSelisih2);
                    }
                }
            }

            //kembalikan stock BN yg berubah mutasi jadi normal
            var accbookingout = m_ACCTransRepository.GetAccTransactionsByTranCode(trxcode);
            // The sweep runs after both passes. It moves every entry under trxcode from status 2
            // to 1 and from 3 to 4, and leaves entries with any other status untouched. Running it
            // again changes nothing, because it never rewrites status 1 or 4.
            foreach (var tra in accbookingout)
            {
                if (tra.Status == 2)
                {
                    tra.Status = 1;
                    m_ACCTransRepository.Update(tra);
                }
                else if (tra.Status == 3)
                {
                    tra.Status = 4;
                    m_ACCTransRepository.Update(tra);
                }
            }
            // Commit is reached only after every row has been created and every status update
            // issued in this method. A failure in any earlier step leaves Commit uncalled.
            unitOfWork.Commit();
        }

        /// <summary>
        /// Handles a sell-side handover. The status sweep runs first over all entries of trxcode,
        /// then a single pair for AccHPIDR is written with its planned mutations, and both steps
        /// are committed together. AccHPIDR needs both Account_Currency_From and
        /// Account_Currency_To, since the Id and CIFNumber of each are read.
        /// </summary>
        public void Trans_HOWeSellPenyerahanBankNotes(Pairing_Master_Account AccHPIDR, String namaoffice, String namacust, string trxcode, string kodeOffice)
        {
            Guid guidTransNo = Guid.NewGuid();
            // As in the receipt methods, the book number is obtained before the unit of work
            // exists, and its AccTrans_No is shared by both rows written below.
            var accTransNo = m_BookAccTransService.CreateNewBookTransNo(trxcode, guidTransNo);
            IUnitOfWork unitOfWork = this.m_unitOfWorkFactory.Create();

            String Description = "";

            // No per-account status lookups come before this sweep. Every entry under trxcode with
            // status 2 becomes 1, every entry with status 3 becomes 4, and all others are neither
            // changed nor updated.
            var accentries =
            m_ACCTransRepository.GetAccTransactionsByTranCode(trxcode);

            //update status di TBN yg membuat menjadi tidak tereksekusi
            foreach (var acc in accentries)
            {
                if (acc.Status == 2)
                {
                    acc.Status = 1;
                    m_ACCTransRepository.Update(acc);
                }
                else if (acc.Status == 3)
                {
                    acc.Status = 4;
                    m_ACCTransRepository.Update(acc);
                }
            }
            // This description takes only the office and customer names, with no currency code or
            // amount, unlike the per-pairing descriptions in the receipt methods.
            Description = String.Format(Common_Acc_Trans.WeSellHPIDR_Desc, namaoffice,
                                                                           namacust);

            Guid accTransIndex = Guid.NewGuid();

            // The AccHPIDR pair books Mutation_Account_From and Mutation_Account_To unchanged,
            // with no mutsel adjustment and no Status. Its two rows share one Trans_Index and
            // mirror each other's account and CIF fields.
            Account_Transaction t_acc = new Account_Transaction()
            {
                AccTrans_No = accTransNo.AccTrans_No,
                MS_Account = AccHPIDR.Account_Currency_From,
                RefTrans_Code = trxcode,
                Mutation_Account = AccHPIDR.Mutation_Account_From,
                Description = Description,
                OfficeCode = kodeOffice,

                Trans_TypeCode = "001",
                MS_AccountTo_Id = AccHPIDR.Account_Currency_To.Id,
                CIFNumberFrom = AccHPIDR.Account_Currency_From.CIFNumber,
                CIFNumberTo = AccHPIDR.Account_Currency_To.CIFNumber,
                Trans_Index = accTransIndex.ToString(),
                RefOfficeCode = kodeOffice
            };

            m_ACCTransRepository.Create(t_acc);

            Account_Transaction t_acc2 = new Account_Transaction()
            {
                AccTrans_No = accTransNo.AccTrans_No,
                MS_Account = AccHPIDR.Account_Currency_To,
                RefTrans_Code = trxcode,
                Mutation_Account = AccHPIDR.Mutation_Account_To,
                Description = Description,
                OfficeCode = kodeOffice,
                Trans_TypeCode = "001",
                MS_AccountTo_Id = AccHPIDR.Account_Currency_From.Id,
                CIFNumberFrom = AccHPIDR.Account_Currency_To.CIFNumber,
                CIFNumberTo = AccHPIDR.Account_Currency_From.CIFNumber,
                Trans_Index = accTransIndex.ToString(),
                RefOfficeCode = kodeOffice
            };

            m_ACCTransRepository.Create(t_acc2);

            // Commit comes after the sweep updates and both new rows, so none of them is completed
            // on its own.
            unitOfWork.Commit();
        }

        /// <summary>
        /// Runs the same AccBN pass and final status sweep as Trans_WeBuyPenerimaanBankNotes, with
        /// no AccHP pass. A pair for AccHPIDR is then written after the sweep, and everything is
        /// committed at the end.
        /// </summary>
        public void Trans_HOWeBuyPenerimaanBankNotes(List<Pairing_Master_Account> AccBN, Pairing_Master_Account AccHPIDR, String namaoffice, String namacust, string trxcode, string kodeOffice)
        {
            Guid guidTransNo = Guid.NewGuid();
            // One book number is shared by every pairing's rows and by the closing AccHPIDR pair.
            var accTransNo = m_BookAccTransService.CreateNewBookTransNo(trxcode, guidTransNo);
            IUnitOfWork unitOfWork = this.m_unitOfWorkFactory.Create();

            String Description = "";
            String DescriptionSelisih = "";

            decimal mutsel = 0;
            foreach (Pairing_Master_Account acc in AccBN)
            {
                // Each pairing draws its own Trans_Index. The crossed pair or the adjustment pair
                // below shares it, and when neither is written the Guid is not stored.
                Guid guidTransIndex = Guid.NewGuid();
                // Same formula as above. For example, real -300 with planned 300 gives 0, so only
                // the status changes below apply to that pairing.
                mutsel = (acc.RealMutation_Account_From + acc.Mutation_Account_From) * -1;
                //DESCRIPTION KONDISI AWAL, NANTINYA BISA DIBUAT MENJADI KONDISI TERIMA BN
                Description = String.Format(Common_Acc_Trans.WeBuyTidakTerimaBN_Desc, acc.Account_Currency_From.Currency_Code,
                                                                               namaoffice,
                                                                               namacust,
                                                                               acc.RealMutation_Account_To.ToString());

                // These are the same lookups as in the receipt method above: status 3 on the From
                // account becomes 4, and status 2 on the To account becomes 1. Both must return an
                // entry, because their Status is written without a check.
                Account_Transaction accBN = m_ACCTransRepository.GetAccTransactionsForUpdate(trxcode, acc.Account_Currency_From.Id, 3);
                Account_Transaction accHP = m_ACCTransRepository.GetAccTransactionsForUpdate(trxcode, acc.Account_Currency_To.Id, 2);
                accBN.Status = 4;
                accHP.Status = 1;

                m_ACCTransRepository.Update(accBN);
                m_ACCTransRepository.Update(accHP);

                // With no planned From mutation, the crossed real amounts are booked, with status
                // 4 on the From row and 1 on the To row.
                if (acc.Mutation_Account_From == 0)
                {
                    //HP TIDAK DITRANSAKSI
                    Account_Transaction t_acc1 = new Account_Transaction()
                    {
                        AccTrans_No = accTransNo.AccTrans_No,
                        MS_Account = acc.Account_Currency_From,
                        RefTrans_Code = trxcode,
                        Mutation_Account = acc.RealMutation_Account_To,
                        Description = Description,
                        OfficeCode = kodeOffice,
                        Status = 4,

                        Trans_TypeCode = "001",
                        MS_AccountTo_Id = acc.Account_Currency_To.Id,
                        CIFNumberFrom = acc.Account_Currency_From.CIFNumber,
                        CIFNumberTo = acc.Account_Currency_To.CIFNumber,
                        Trans_Index = guidTransIndex.ToString(),
                        RefOfficeCode = kodeOffice
                    };

                    m_ACCTransRepository.Create(t_acc1);

                    Account_Transaction t_acc2Real = new Account_Transaction()
                    {
                        AccTrans_No = accTransNo.AccTrans_No,
                        MS_Account = acc.Account_Currency_To,
                        RefTrans_Code = trxcode,
                        Mutation_Account = acc.RealMutation_Account_From,
                        Description = Description,
                        OfficeCode = kodeOffice,
                        Status = 1,

                        Trans_TypeCode = "001",
                        MS_AccountTo_Id = acc.Account_Currency_From.Id,
                        CIFNumberFrom = acc.Account_Currency_To.CIFNumber,
                        CIFNumberTo = acc.Account_Currency_From.CIFNumber,
                        Trans_Index = guidTransIndex.ToString(),
                        RefOfficeCode = kodeOffice
                    };

                    m_ACCTransRepository.Create(t_acc2Real);
                }
                else
                {
                    // A nonzero planned mutation writes rows only when mutsel is nonzero.
                    // Otherwise the pairing contributes only its two status updates.
                    if (mutsel != 0)
                    {
                        //ADA SELISIH

                        DescriptionSelisih = String.Format(Common_Acc_Trans.WeBuyPenerimaanBNAdjust_Desc, acc.Account_Currency_From.Currency_Code,
                                                                                       namaoffice,
                                                                                       namacust,
                                                                                       (mutsel * -1).ToString());

                        // The adjustment pair always sums to zero. With real -300 and planned 320,
                        // mutsel is -20, so the From row gets -20 with status 4 and the To row
                        // gets 20 with status 1.
                        Account_Transaction t_accSelisih = new Account_Transaction()
                        {
                            AccTrans_No = accTransNo.AccTrans_No,
                            MS_Account = acc.Account_Currency_From,
                            RefTrans_Code = trxcode,
                            Mutation_Account = mutsel,
                            Description = DescriptionSelisih,
                            Status = 4,
                            OfficeCode = kodeOffice,
                            Trans_TypeCode = "001",
                            MS_AccountTo_Id = acc.Account_Currency_To.Id,
                            CIFNumberFrom = acc.Account_Currency_From.CIFNumber,
                            CIFNumberTo = acc.Account_Currency_To.CIFNumber,
                            Trans_Index = guidTransIndex.ToString(),
                            RefOfficeCode = kodeOffice
                        };

                        m_ACCTransRepository.Create(t_accSelisih);

                        Account_Transaction t_accSelisih2 = new Account_Transaction()
                        {
                            AccTrans_No = accTransNo.AccTrans_No,
                            MS_Account = acc.Account_Currency_To,
                            RefTrans_Code = trxcode,
                            Mutation_Account = t_accSelisih.Mutation_Account * -1,
                            Description = DescriptionSelisih,
                            Status = 1,
                            OfficeCode = kodeOffice,
                            Trans_TypeCode = "001",
                            MS_AccountTo_Id = acc.Account_Currency_From.Id,
                            CIFNumberFrom = acc.Account_Currency_To.CIFNumber,
                            CIFNumberTo = acc.Account_Currency_From.CIFNumber,
                            Trans_Index = guidTransIndex.ToString(),
                            RefOfficeCode = kodeOffice
                        };

                        m_ACCTransRepository.Create(t_accSelisih2);
                    }
                }
            }
            //kembalikan stock BN yg berubah mutasi jadi normal
            var accbookingout = m_ACCTransRepository.GetAccTransactionsByTranCode(trxcode);
            // This sweep runs after the AccBN pass but before the AccHPIDR pair is created, and it
            // moves status 2 to 1 and 3 to 4 for every entry under trxcode.
            foreach (var tra in accbookingout)
            {
                if (tra.Status == 2)
                {
                    tra.Status = 1;
                    m_ACCTransRepository.Update(tra);
                }
                else if (tra.Status == 3)
                {
                    tra.Status = 4;
                    m_ACCTransRepository.Update(tra);
                }
            }

            // The closing pair uses a description built only from the office and customer names.
            Description = String.Format(Common_Acc_Trans.WeBuyHPIDR_Desc, namaoffice, namacust);

            Guid accTransIndex = Guid.NewGuid();

            // The AccHPIDR pair books its planned mutations unchanged and has no Status set. Its
            // two rows share an index distinct from every per-pairing index above.
            Account_Transaction t_acc = new Account_Transaction()
            {
                AccTrans_No = accTransNo.AccTrans_No,
                MS_Account = AccHPIDR.Account_Currency_From,
                RefTrans_Code = trxcode,
                Mutation_Account = AccHPIDR.Mutation_Account_From,
                Description = Description,
                OfficeCode = kodeOffice,

                Trans_TypeCode = "001",
                MS_AccountTo_Id = AccHPIDR.Account_Currency_To.Id,
                CIFNumberFrom = AccHPIDR.Account_Currency_From.CIFNumber,
                CIFNumberTo = AccHPIDR.Account_Currency_To.CIFNumber,
                Trans_Index = accTransIndex.ToString(),
                RefOfficeCode = kodeOffice
            };

            m_ACCTransRepository.Create(t_acc);

            Account_Transaction t_acc2 = new Account_Transaction()
            {
                AccTrans_No = accTransNo.AccTrans_No,
                MS_Account = AccHPIDR.Account_Currency_To,
                RefTrans_Code = trxcode,
                Mutation_Account = AccHPIDR.Mutation_Account_To,
                Description = Description,
                OfficeCode = kodeOffice,
                Trans_TypeCode = "001",
                MS_AccountTo_Id = AccHPIDR.Account_Currency_From.Id,
                CIFNumberFrom = AccHPIDR.Account_Currency_To.CIFNumber,
                CIFNumberTo = AccHPIDR.Account_Currency_From.CIFNumber,
                Trans_Index = accTransIndex.ToString(),
                RefOfficeCode = kodeOffice
            };

            m_ACCTransRepository.Create(t_acc2);

            // A single Commit completes the status updates, the per-pairing rows and the AccHPIDR
            // pair together.
            unitOfWork.Commit();
        }
    }
}
