/*
 * Posts paired debit and credit ledger rows for bank-note droppings and loans moved between
 * offices, then advances the Status of posted rows as notes are sent and received. Each posting
 * method asks m_BookAccTransService for one book number, builds a debit row and a credit row per
 * Pairing_Master_Account, passes them to m_ACCTransRepository.Create and commits once through a
 * unit of work from m_unitOfWorkFactory. The Status values written at posting time are what the
 * send and receive methods later look for: rows at 3 are moved to 4, and rows at 2 are moved to 1.
 * Trans_ReceiveLoanBankNotes is the only method here that changes balances, adding a row's
 * mutation to the master account and its system sub-account. Hutang-piutang pairs are posted
 * alongside the bank-note pairs only when the first bank-note account's currency is not IDR.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Dalrilin.BLL;
using Dalrilin.CommBus.ACCMT.BLL.Interface;
using Dalrilin.CommBus.ACCMT.DAL.Interface;
using Dalrilin.CommBus.ACCMT.DomainModel;
using Dalrilin.CommBus.KYC.DAL.Interface;
using Dalrilin.DAL.Interface.UnitOfWork;
using Dalrilin.Exception;
using Dalrilin.Valas.DAL.Interface;
using Dalrilin.Valas.DomainModel;

namespace Dalrilin.CommBus.ACCMT.BLL
{
    public partial class AccountTransactionService : PagingService, IAccountTransService
    {
        #region call from within office (dropping/penerimaan/penyerahan) valas in to idr

        /// <summary>
        /// Posts a full dropping. For every bank-note pair it writes a debit on the source account
        /// with Status 4 and a credit on the target account with Status 2, so the receive methods
        /// can later move the credit side to 1. Every row from the call shares one book number, and
        /// all of them are committed together at the end.
        /// </summary>
        public void Trans_OfficeDroppingBankNotes(List<Pairing_Master_Account> BankNotesMsAccs, List<Pairing_Master_Account> HutangPiutangMsAccs,
            string _transcode, string fromkodeOffice, string tokodeoffice, bool hasHO)
        {
            // This Guid is used only to request the book number; each pair below gets its own
            // Trans_Index.
            Guid _Id = Guid.NewGuid();

            // The book number is obtained once, before any row is built, so every debit and credit
            // from this call carries the same AccTrans_No.
            var _Book_AccTrans_No = m_BookAccTransService.CreateNewBookTransNo(_transcode, _Id);

            IUnitOfWork unitOfWork = m_unitOfWorkFactory.Create();
            // The currency is read from the first bank-note pair only, so BankNotesMsAccs must
            // hold at least one element. An empty list makes the List indexer throw
            // ArgumentOutOfRangeException before anything is posted. The value decides below
            // whether hutang-piutang pairs are posted as well.
            var currCode = BankNotesMsAccs[0].Account_Currency_From.Currency_Code;

            #region Bank Notes Dropping

            foreach (var bnmsacc in BankNotesMsAccs)
            {
                #region desc setup

                // The format string receives the source holder's name first and the target
                // holder's name second, and the debit and credit of the pair share the result.
                string tmpdesc = string.Format(Common_Acc_Trans.OfficeDropBN_Desc, bnmsacc.Account_Currency_From.Cif_Reg.Name, bnmsacc.Account_Currency_To.Cif_Reg.Name);

                #endregion desc setup

                // One index per pair, shared by its debit and credit so the two halves can be
                // matched; every other pair gets a different Guid. The debit books
                // Mutation_Account_From on the source account and points MS_AccountTo_Id at the
                // target. The credit mirrors it, and both take OfficeCode and RefOfficeCode from
                // tokodeoffice and a type code chosen by hasHO.
                Guid TransIndex = System.Guid.NewGuid();

                //drop table

                //debit
                Account_Transaction drcr = new Account_Transaction()
                {
                    AccTrans_No = _Book_AccTrans_No.AccTrans_No,
                    MS_Account = bnmsacc.Account_Currency_From,
                    RefTrans_Code = _transcode,
                    Mutation_Account = bnmsacc.Mutation_Account_From,
                    Description = tmpdesc,
                    Status = 4,
                    OfficeCode = tokodeoffice,
                    Trans_TypeCode = hasHO ? "016" : "003",
                    MS_AccountTo_Id = bnmsacc.Account_Currency_To.Id,
                    CIFNumberFrom = bnmsacc.Account_Currency_From.CIFNumber,
                    CIFNumberTo = bnmsacc.Account_Currency_To.CIFNumber,
                    Trans_Index = TransIndex.ToString(),
                    RefOfficeCode = tokodeoffice
                };

                // The debit is created first, then the credit, which swaps the account roles and
                // the CIF numbers.
                m_ACCTransRepository.Create(drcr);

                //kredit
                Account_Transaction krdr = new Account_Transaction()
                {
                    AccTrans_No = _Book_AccTrans_No.AccTrans_No,
                    MS_Account = bnmsacc.Account_Currency_To,
                    RefTrans_Code = _transcode,
                    Mutation_Account = bnmsacc.Mutation_Account_To,
                    Description = tmpdesc,
                    Status = 2,
                    OfficeCode = tokodeoffice,
                    Trans_TypeCode = hasHO ? "016" : "003",
                    MS_AccountTo_Id = bnmsacc.Account_Currency_From.Id,
                    CIFNumberFrom = bnmsacc.Account_Currency_To.CIFNumber,
                    CIFNumberTo = bnmsacc.Account_Currency_From.CIFNumber,
                    Trans_Index = TransIndex.ToString(),
                    RefOfficeCode = tokodeoffice
                };

                m_ACCTransRepository.Create(krdr);
            }

            // ToUpper makes the comparison ignore case, so "idr" or "Idr" also skip this block,
            // while "USD", for example, posts the hutang-piutang pairs. A null currency code
            // throws here.
            if (currCode.ToUpper() != "IDR")
            {
                #region IDR HP drop

                // Each hutang-piutang pair is posted like a bank-note pair, with the same book
                // number, office codes and type code. Neither row sets Status, so both keep the
                // Account_Transaction default.
                foreach (var bnmsacc in HutangPiutangMsAccs)
                {
                    #region desc setup

                    string tmpdesc = string.Format(Common_Acc_Trans.OfficeDropBN_Desc, bnmsacc.Account_Currency_From.Cif_Reg.Name, bnmsacc.Account_Currency_To.Cif_Reg.Name);

                    #endregion desc setup

                    Guid TransIndex = System.Guid.NewGuid();

                    //drop table

                    //debit
                    Account_Transaction drcr = new Account_Transaction()
                    {
                        AccTrans_No = _Book_AccTrans_No.AccTrans_No,
                        MS_Account = bnmsacc.Account_Currency_From,
                        RefTrans_Code = _transcode,
                        Mutation_Account = bnmsacc.Mutation_Account_From,
                        Description = tmpdesc,
                        OfficeCode = tokodeoffice,
                        Trans_TypeCode = hasHO ? "016" : "003",
                        MS_AccountTo_Id = bnmsacc.Account_Currency_To.Id,
                        CIFNumberFrom = bnmsacc.Account_Currency_From.CIFNumber,
                        CIFNumberTo = bnmsacc.Account_Currency_To.CIFNumber,
                        Trans_Index = TransIndex.ToString(),
                        RefOfficeCode = tokodeoffice
                    };

                    m_ACCTransRepository.Create(drcr);

                    //kredit
                    Account_Transaction krdr = new Account_Transaction()
                    {
                        AccTrans_No = _Book_AccTrans_No.AccTrans_No,
                        MS_Account = bnmsacc.Account_Currency_To,
                        RefTrans_Code = _transcode,
                        Mutation_Account = bnmsacc.Mutation_Account_To,
                        Description = tmpdesc,
                        OfficeCode = tokodeoffice,
                        Trans_TypeCode = hasHO ? "016" : "003",
                        MS_AccountTo_Id = bnmsacc.Account_Currency_From.Id,
                        CIFNumberFrom = bnmsacc.Account_Currency_To.CIFNumber,
                        CIFNumberTo = bnmsacc.Account_Currency_From.CIFNumber,
                        Trans_Index = TransIndex.ToString(),
                        RefOfficeCode = tokodeoffice
                    };

                    m_ACCTransRepository.Create(krdr);
                }

                #endregion IDR HP drop
            }

            #endregion Bank Notes Dropping

            // A single Commit covers every row created by the call; if any Create throws earlier,
            // this line is not reached.
            unitOfWork.Commit();
        }

        //terima sebagian
        public void Trans_OfficeDroppingBankNotesTerimaSebagian(List<Pairing_Master_Account> BankNotesMsAccs, List<Pairing_Master_Account> HutangPiutangMsAccs,
            string _transcode, string fromkodeOffice, string tokodeoffice, bool hasHO)
        {
            // Posts a partial-receipt dropping. Unlike the full dropping, both rows of a pair book
            // the target amount: the debit gets Mutation_Account_To negated and Status 2, and the
            // credit gets it unchanged and Status 1, so each pair nets to zero. For example, a
            // Mutation_Account_To of 500 gives a debit of -500 and a credit of 500.
            Guid _Id = Guid.NewGuid();

            var _Book_AccTrans_No = m_BookAccTransService.CreateNewBookTransNo(_transcode, _Id);

            IUnitOfWork unitOfWork = m_unitOfWorkFactory.Create();
            var currCode = BankNotesMsAccs[0].Account_Currency_From.Currency_Code;

            #region Bank Notes Dropping

            foreach (var bnmsacc in BankNotesMsAccs)
            {
                #region desc setup

                // This method uses the partial-receipt format string, with the source holder's
                // name before the target holder's name.
                string tmpdesc = string.Format(Common_Acc_Trans.OfficeDropBNTerimaSebagian_Desc, bnmsacc.Account_Currency_From.Cif_Reg.Name, bnmsacc.Account_Currency_To.Cif_Reg.Name);

                #endregion desc setup

                // Both rows of this pair put the target account's CIF in CIFNumberFrom and the
                // source account's CIF in CIFNumberTo, even though the debit books on
                // Account_Currency_From.
                Guid TransIndex = System.Guid.NewGuid();

                //drop table

                //debit
                Account_Transaction drcr = new Account_Transaction()
                {
                    AccTrans_No = _Book_AccTrans_No.AccTrans_No,
                    MS_Account = bnmsacc.Account_Currency_From,
                    RefTrans_Code = _transcode,
                    Mutation_Account = bnmsacc.Mutation_Account_To * -1,
                    Description = tmpdesc,
                    Status = 2,
                    OfficeCode = tokodeoffice,
                    Trans_TypeCode = hasHO ? "016" : "003",
                    MS_AccountTo_Id = bnmsacc.Account_Currency_To.Id,
                    CIFNumberFrom = bnmsacc.Account_Currency_To.CIFNumber,
                    CIFNumberTo = bnmsacc.Account_Currency_From.CIFNumber,
                    Trans_Index = TransIndex.ToString(),
                    RefOfficeCode = tokodeoffice
                };

                // The debit starts at Status 2, the value the receive methods move to 1.
                m_ACCTransRepository.Create(drcr);

                //kredit
                Account_Transaction krdr = new Account_Transaction()
                {
                    AccTrans_No = _Book_AccTrans_No.AccTrans_No,
                    MS_Account = bnmsacc.Account_Currency_To,
                    RefTrans_Code = _transcode,
                    Mutation_Account = bnmsacc.Mutation_Account_To,
                    Description = tmpdesc,
                    Status = 1,
                    OfficeCode = tokodeoffice,
                    Trans_TypeCode = hasHO ? "016" : "003",
                    MS_AccountTo_Id = bnmsacc.Account_Currency_From.Id,
                    CIFNumberFrom = bnmsacc.Account_Currency_To.CIFNumber,
                    CIFNumberTo = bnmsacc.Account_Currency_From.CIFNumber,
                    Trans_Index = TransIndex.ToString(),
                    RefOfficeCode = tokodeoffice
                };

                // The credit is written directly at Status 1, the value the receive methods
                // produce, so only the debit side is left at 2.
                m_ACCTransRepository.Create(krdr);
            }

            if (currCode.ToUpper() != "IDR")
            {
                #region IDR HP drop

                foreach (var bnmsacc in HutangPiutangMsAccs)
                {
                    #region desc setup

                    string tmpdesc = string.Format(Common_Acc_Trans.OfficeDropBNTerimaSebagian_Desc, bnmsacc.Account_Currency_From.Cif_Reg.Name, bnmsacc.Account_Currency_To.Cif_Reg.Name);

                    #endregion desc setup

                    Guid TransIndex = System.Guid.NewGuid();
                }

                #endregion IDR HP drop
            }

            #endregion Bank Notes Dropping

            // Commits all rows created for the bank-note pairs in one step.
            unitOfWork.Commit();
        }

        //reject
        public void Trans_OfficeDroppingBankNotesReject(List<Pairing_Master_Account> BankNotesMsAccs, List<Pairing_Master_Account> HutangPiutangMsAccs,
            string _transcode, string fromkodeOffice, string tokodeoffice, bool hasHO)
        {
            // Posts a dropping whose debit starts at Status 3 and whose credit starts at Status 2.
            // This lets the send path (3 to 4) and the receive path (2 to 1) each move one side of
            // every pair. Descriptions, office codes and amounts follow the full dropping.
            Guid _Id = Guid.NewGuid();

            var _Book_AccTrans_No = m_BookAccTransService.CreateNewBookTransNo(_transcode, _Id);

            IUnitOfWork unitOfWork = m_unitOfWorkFactory.Create();
            var currCode = BankNotesMsAccs[0].Account_Currency_From.Currency_Code;

            #region Bank Notes Dropping

            foreach (var bnmsacc in BankNotesMsAccs)
            {
                #region desc setup

                string tmpdesc = string.Format(Common_Acc_Trans.OfficeDropBN_Desc, bnmsacc.Account_Currency_From.Cif_Reg.Name, bnmsacc.Account_Currency_To.Cif_Reg.Name);

                #endregion desc setup

                // As in the full dropping, the debit books Mutation_Account_From on the source
                // account and the credit books Mutation_Account_To on the target, both under this
                // shared index.
                Guid TransIndex = System.Guid.NewGuid();

                //drop table

                //debit
                Account_Transaction drcr = new Account_Transaction()
                {
                    AccTrans_No = _Book_AccTrans_No.AccTrans_No,
                    MS_Account = bnmsacc.Account_Currency_From,
                    RefTrans_Code = _transcode,
                    Mutation_Account = bnmsacc.Mutation_Account_From,
                    Description = tmpdesc,
                    Status = 3,
                    OfficeCode = tokodeoffice,
                    Trans_TypeCode = hasHO ? "016" : "003",
                    MS_AccountTo_Id = bnmsacc.Account_Currency_To.Id,
                    CIFNumberFrom = bnmsacc.Account_Currency_From.CIFNumber,
                    CIFNumberTo = bnmsacc.Account_Currency_To.CIFNumber,
                    Trans_Index = TransIndex.ToString(),
                    RefOfficeCode = tokodeoffice
                };

                m_ACCTransRepository.Create(drcr);

                //kredit
                Account_Transaction krdr = new Account_Transaction()
                {
                    AccTrans_No = _Book_AccTrans_No.AccTrans_No,
                    MS_Account = bnmsacc.Account_Currency_To,
                    RefTrans_Code = _transcode,
                    Mutation_Account = bnmsacc.Mutation_Account_To,
                    Description = tmpdesc,
                    Status = 2,
                    OfficeCode = tokodeoffice,
                    Trans_TypeCode = hasHO ? "016" : "003",
                    MS_AccountTo_Id = bnmsacc.Account_Currency_From.Id,
                    CIFNumberFrom = bnmsacc.Account_Currency_To.CIFNumber,
                    CIFNumberTo = bnmsacc.Account_Currency_From.CIFNumber,
                    Trans_Index = TransIndex.ToString(),
                    RefOfficeCode = tokodeoffice
                };

                m_ACCTransRepository.Create(krdr);
            }

            // The hutang-piutang pairs are handled exactly as in the full dropping, with no Status
            // set on either row.
            if (currCode.ToUpper() != "IDR")
            {
                #region IDR HP drop

                foreach (var bnmsacc in HutangPiutangMsAccs)
                {
                    #region desc setup

                    string tmpdesc = string.Format(Common_Acc_Trans.OfficeDropBN_Desc, bnmsacc.Account_Currency_From.Cif_Reg.Name, bnmsacc.Account_Currency_To.Cif_Reg.Name);

                    #endregion desc setup

                    Guid TransIndex = System.Guid.NewGuid();

                    //drop table

                    //debit
                    Account_Transaction drcr = new Account_Transaction()
                    {
                        AccTrans_No = _Book_AccTrans_No.AccTrans_No,
                        MS_Account = bnmsacc.Account_Currency_From,
                        RefTrans_Code = _transcode,
                        Mutation_Account = bnmsacc.Mutation_Account_From,
                        Description = tmpdesc,
                        OfficeCode = tokodeoffice,
                        Trans_TypeCode = hasHO ? "016" : "003",
                        MS_AccountTo_Id = bnmsacc.Account_Currency_To.Id,
                        CIFNumberFrom = bnmsacc.Account_Currency_From.CIFNumber,
                        CIFNumberTo = bnmsacc.Account_Currency_To.CIFNumber,
                        Trans_Index = TransIndex.ToString(),
                        RefOfficeCode = tokodeoffice
                    };

                    m_ACCTransRepository.Create(drcr);

                    //kredit
                    Account_Transaction krdr = new Account_Transaction()
                    {
                        AccTrans_No = _Book_AccTrans_No.AccTrans_No,
                        MS_Account = bnmsacc.Account_Currency_To,
                        RefTrans_Code = _transcode,
                        Mutation_Account = bnmsacc.Mutation_Account_To,
                        Description = tmpdesc,
                        OfficeCode = tokodeoffice,
                        Trans_TypeCode = hasHO ? "016" : "003",
                        MS_AccountTo_Id = bnmsacc.Account_Currency_From.Id,
                        CIFNumberFrom = bnmsacc.Account_Currency_To.CIFNumber,
                        CIFNumberTo = bnmsacc.Account_Currency_From.CIFNumber,
                        Trans_Index = TransIndex.ToString(),
                        RefOfficeCode = tokodeoffice
                    };

                    m_ACCTransRepository.Create(krdr);
                }

                #endregion IDR HP drop
            }

            #endregion Bank Notes Dropping

            // One Commit for every row of the call.
            unitOfWork.Commit();
        }

        #region call from within office (dropping penerimaan/penyerahan) valas in to idr

        /// <summary>
        /// Posts the reversal of a dropping. The debit on the source account starts at Status 2 and
        /// records fromkodeOffice as RefOfficeCode. The credit on the target account starts at
        /// Status 4 and records tokodeoffice. OfficeCode is tokodeoffice on both rows, and the
        /// bank-note descriptions use the reject format string.
        /// </summary>
        public void Trans_OfficeRejectDroppingBankNotes(List<Pairing_Master_Account> BankNotesMsAccs, List<Pairing_Master_Account> HutangPiutangMsAccs,
           string _transcode, string fromkodeOffice, string tokodeoffice, bool hasHO)
        {
            Guid _Id = Guid.NewGuid();

            var _Book_AccTrans_No = m_BookAccTransService.CreateNewBookTransNo(_transcode, _Id);

            IUnitOfWork unitOfWork = m_unitOfWorkFactory.Create();
            var currCode = BankNotesMsAccs[0].Account_Currency_From.Currency_Code;

            #region Bank Notes Dropping

            foreach (var bnmsacc in BankNotesMsAccs)
            {
                #region desc setup

                // The reject format string is given the source holder's name first and the target
                // holder's name second.
                string tmpdesc = string.Format(Common_Acc_Trans.OfficeRejectDropBN_Desc, bnmsacc.Account_Currency_From.Cif_Reg.Name, bnmsacc.Account_Currency_To.Cif_Reg.Name);

                #endregion desc setup

                Guid TransIndex = System.Guid.NewGuid();

                //drop table

                //debit
                Account_Transaction drcr = new Account_Transaction()
                {
                    AccTrans_No = _Book_AccTrans_No.AccTrans_No,
                    MS_Account = bnmsacc.Account_Currency_From,
                    RefTrans_Code = _transcode,
                    Mutation_Account = bnmsacc.Mutation_Account_From,
                    Description = tmpdesc,
                    Status = 2,
                    OfficeCode = tokodeoffice,
                    Trans_TypeCode = hasHO ? "016" : "003",
                    MS_AccountTo_Id = bnmsacc.Account_Currency_To.Id,
                    CIFNumberFrom = bnmsacc.Account_Currency_From.CIFNumber,
                    CIFNumberTo = bnmsacc.Account_Currency_To.CIFNumber,
                    Trans_Index = TransIndex.ToString(),
                    RefOfficeCode = fromkodeOffice
                };

                m_ACCTransRepository.Create(drcr);

                //kredit
                Account_Transaction krdr = new Account_Transaction()
                {
                    AccTrans_No = _Book_AccTrans_No.AccTrans_No,
                    MS_Account = bnmsacc.Account_Currency_To,
                    RefTrans_Code = _transcode,
                    Mutation_Account = bnmsacc.Mutation_Account_To,
                    Description = tmpdesc,
                    Status = 4,
                    OfficeCode = tokodeoffice,
                    Trans_TypeCode = hasHO ? "016" : "003",
                    MS_AccountTo_Id = bnmsacc.Account_Currency_From.Id,
                    CIFNumberFrom = bnmsacc.Account_Currency_To.CIFNumber,
                    CIFNumberTo = bnmsacc.Account_Currency_From.CIFNumber,
                    Trans_Index = TransIndex.ToString(),
                    RefOfficeCode = tokodeoffice
                };

                m_ACCTransRepository.Create(krdr);
            }

            if (currCode.ToUpper() != "IDR")
            {
                #region IDR HP drop

                foreach (var bnmsacc in HutangPiutangMsAccs)
                {
                    #region desc setup

                    // The hutang-piutang description uses the ordinary dropping format; the rows
                    // below prefix it with "REJECT HP " so they can be told apart from the
                    // bank-note rows.
                    string tmpdesc = string.Format(Common_Acc_Trans.OfficeDropBN_Desc, bnmsacc.Account_Currency_From.Cif_Reg.Name, bnmsacc.Account_Currency_To.Cif_Reg.Name);

                    #endregion desc setup

                    // As with the bank-note rows, the debit carries fromkodeOffice as
                    // RefOfficeCode and the credit carries tokodeoffice; neither row sets Status.
                    Guid TransIndex = System.Guid.NewGuid();

                    //drop table

                    //debit
                    Account_Transaction drcr = new Account_Transaction()
                    {
                        AccTrans_No = _Book_AccTrans_No.AccTrans_No,
                        MS_Account = bnmsacc.Account_Currency_From,
                        RefTrans_Code = _transcode,
                        Mutation_Account = bnmsacc.Mutation_Account_From,
                        Description = "REJECT HP " + tmpdesc,
                        OfficeCode = tokodeoffice,
                        Trans_TypeCode = hasHO ? "016" : "003",
                        MS_AccountTo_Id = bnmsacc.Account_Currency_To.Id,
                        CIFNumberFrom = bnmsacc.Account_Currency_From.CIFNumber,
                        CIFNumberTo = bnmsacc.Account_Currency_To.CIFNumber,
                        Trans_Index = TransIndex.ToString(),
                        RefOfficeCode = fromkodeOffice
                    };

                    m_ACCTransRepository.Create(drcr);

                    //kredit
                    Account_Transaction krdr = new Account_Transaction()
                    {
                        AccTrans_No = _Book_AccTrans_No.AccTrans_No,
                        MS_Account = bnmsacc.Account_Currency_To,
                        RefTrans_Code = _transcode,
                        Mutation_Account = bnmsacc.Mutation_Account_To,
                        Description = "REJECT HP " + tmpdesc,
                        OfficeCode = tokodeoffice,
                        Trans_TypeCode = hasHO ? "016" : "003",
                        MS_AccountTo_Id = bnmsacc.Account_Currency_From.Id,
                        CIFNumberFrom = bnmsacc.Account_Currency_To.CIFNumber,
                        CIFNumberTo = bnmsacc.Account_Currency_From.CIFNumber,
                        Trans_Index = TransIndex.ToString(),
                        RefOfficeCode = tokodeoffice
                    };

                    m_ACCTransRepository.Create(krdr);
                }

                #endregion IDR HP drop
            }

            #endregion Bank Notes Dropping

            // Commits the bank-note rows and any hutang-piutang rows together.
            unitOfWork.Commit();
        }

        #endregion call from within office (dropping penerimaan/penyerahan) valas in to idr

        #endregion call from within office (dropping/penerimaan/penyerahan) valas in to idr

        #region call from within office receive & sent by accmix

        /// <summary>
        /// Moves the rows fetched for trxcode with the value 2 from Status 2 to Status 1. The unit
        /// of work is created only when the list is non-null and non-empty, so a trxcode with no
        /// rows commits nothing.
        /// </summary>
        public void Trans_ReceiveDroppingBankNotes(long userid, string trxcode, long accid)
        {
            var allacctrans = m_ACCTransRepository.GetAccTransactionsListForUpdate(trxcode, 2);
            if (allacctrans != null)
            {
                if (allacctrans.Count > 0)
                {
                    IUnitOfWork unitOfWork = m_unitOfWorkFactory.Create();
                    // The fetched list is filtered again on Status == 2, so only rows still at 2
                    // are changed, whatever else the repository returns.
                    var acctrans = allacctrans.Where(x => x.Status == 2).ToList();
                    foreach (var acctran in acctrans)
                    {
                        acctran.Status = 1;

                        // Each changed row is handed to Update before the single Commit below.
                        m_ACCTransRepository.Update(acctran);
                    }
                    unitOfWork.Commit();
                }
            }
        }

        /// <summary>
        /// List overload of the receive step, with the same move from 2 to 1. Here the unit of work
        /// is created and committed even when the repository returns null. Each row is checked one
        /// by one instead of through a filtered list.
        /// </summary>
        public void Trans_ReceiveDroppingBankNotes(long userid, string trxcode, List<long> accids)
        {
            IUnitOfWork unitOfWork = m_unitOfWorkFactory.Create();
            var trxs = m_ACCTransRepository.GetAccTransactionsListForUpdate(trxcode, 2);
            if (trxs != null)
            {
                foreach (var trx in trxs)
                {
                   var status = trx.Status;

                    // Only rows at Status 2 are changed and updated; rows at any other status are
                    // left as they are.
                    if (status == 2)
                    {
                        trx.Status = 1;
                        m_ACCTransRepository.Update(trx);
                    }
                }
            }
            unitOfWork.Commit();
        }

        /// <summary>
        /// The send-side counterpart of the receive step: rows fetched with the value 3 that are
        /// still at Status 3 move to Status 4. The unit of work is created only when the list has
        /// at least one element.
        /// </summary>
        public void Trans_SentDroppingBankNotes(long userid, string trxcode, long accid)
        {
            var allacctrans = m_ACCTransRepository.GetAccTransactionsListForUpdate(trxcode, 3);
            if (allacctrans != null)
            {
                if (allacctrans.Count > 0)
                {
                    IUnitOfWork unitOfWork = m_unitOfWorkFactory.Create();
                    // Re-filtering on Status == 3 means rows already moved to 4 by an earlier call
                    // are not touched again.
                    var acctrans = allacctrans.Where(x => x.Status == 3).ToList();
                    foreach (var acctran in acctrans)
                    {
                        acctran.Status = 4;

                        m_ACCTransRepository.Update(acctran);
                    }
                    unitOfWork.Commit();
                }
            }
        }

        /// <summary>
        /// List overload of the send step. Only rows at Status 3 change to 4, but Update is called
        /// for every returned row, including rows whose Status was not changed. The unit of work is
        /// committed even when the repository returns null.
        /// </summary>
        public void Trans_SentDroppingBankNotes(long userid, string trxcode, List<long> accids)
        {
            IUnitOfWork unitOfWork = m_unitOfWorkFactory.Create();
            var trxs = m_ACCTransRepository.GetAccTransactionsListForUpdate(trxcode, 3);
            if (trxs != null)
            {
                foreach (var trx in trxs)
                {
                    var status = trx.Status;
                    if (status == 3) trx.Status = 4;
                    m_ACCTransRepository.Update(trx);
                }
            }
            unitOfWork.Commit();
        }

        /// <summary>
        /// Moves a single loan row, looked up by trxcode, accid and the value 3, to Status 4. No
        /// balance is changed on the send side, and nothing is written when no row is found.
        /// </summary>
        public void Trans_SentLoanBankNotes(long userid, string trxcode, long accid)
        {
            var acctran = m_ACCTransRepository.GetAccTransactionsForUpdate(trxcode, accid, 3);
            if (acctran != null)
            {
                acctran.Status = 4;
                IUnitOfWork unitOfWork = m_unitOfWorkFactory.Create();
                m_ACCTransRepository.Update(acctran);
                unitOfWork.Commit();
            }
        }

        /// <summary>
        /// Receives a single loan row. Besides moving it to Status 1, it adds the row's
        /// Mutation_Account to the master account's System_Balance and to the system sub-account's
        /// Balance, so both totals move by the same amount. For example, balances of 1000 and a
        /// mutation of -250 leave both at 750.
        /// </summary>
        public void Trans_ReceiveLoanBankNotes(long userid, string trxcode, long accid)
        {
            var acctran = m_ACCTransRepository.GetAccTransactionsForUpdate(trxcode, accid, 2);
            if (acctran != null)
            {
                acctran.Status = 1;

                // The mutation is added as stored, so a negative Mutation_Account lowers the
                // balance and a positive one raises it.
                acctran.MS_Account.System_Balance += acctran.Mutation_Account;

                // The sub-account is looked up by the master account's Id and must exist, because
                // its Balance is dereferenced directly on the next line.
                var subacc = m_SubAccTypeRepository.GetSystemSubAccType(acctran.MS_Account.Id);

                subacc.Balance += acctran.Mutation_Account;

                IUnitOfWork unitOfWork = m_unitOfWorkFactory.Create();

                // The transaction row and the sub-account are both passed to Update before the one
                // Commit.
                m_ACCTransRepository.Update(acctran);
                m_SubAccTypeRepository.Update(subacc);

                unitOfWork.Commit();
            }
        }

        /// <summary>
        /// Handles a loan's send step and, when isRecv is true, its receive step in one call. A
        /// book number is always requested, but the hutang-piutang debit and credit rows are posted
        /// only when isRecv is true and isCustomer is false. Afterwards, fetched rows at Status 3
        /// move to 4, and fetched rows at Status 2 move to 1 only when isRecv is true. Everything
        /// is committed once.
        /// </summary>
        public void Trans_SentNRecvLoanBankNotes(long userid, string trxcode, Pairing_Master_Account HutangPiutangMsAcc,
            bool isCustomer, string kodeoffice, bool hasho, bool isRecv)
        {

            Guid _Id = Guid.NewGuid();

            var _Book_AccTrans_No = m_BookAccTransService.CreateNewBookTransNo(trxcode, _Id);

            IUnitOfWork unitOfWork = m_unitOfWorkFactory.Create();

            #region desc setup

            // The description is chosen by isCustomer. Both formats receive the target account's
            // currency code, then the source holder's name, then the target holder's name.
            string tmpdesc = "";

            if (isCustomer)
            {
                tmpdesc = string.Format(Common_Acc_Trans.OfficeBNLoanCustomer_Desc, HutangPiutangMsAcc.Account_Currency_To.Currency_Code, HutangPiutangMsAcc.Account_Currency_From.Cif_Reg.Name, HutangPiutangMsAcc.Account_Currency_To.Cif_Reg.Name);
            }
            else
            {
                tmpdesc = string.Format(Common_Acc_Trans.OfficeBNLoan_Desc, HutangPiutangMsAcc.Account_Currency_To.Currency_Code, HutangPiutangMsAcc.Account_Currency_From.Cif_Reg.Name, HutangPiutangMsAcc.Account_Currency_To.Cif_Reg.Name);
            }
            #endregion desc setup

            // Both rows use _Id as Trans_Index, the same Guid passed to CreateNewBookTransNo,
            // instead of a new Guid per row. Neither row sets Status or RefOfficeCode.
            Account_Transaction acctrhydebit = new Account_Transaction()
            {
                AccTrans_No = _Book_AccTrans_No.AccTrans_No,
                MS_Account = HutangPiutangMsAcc.Account_Currency_From, //acc trh
                RefTrans_Code = trxcode,
                Mutation_Account = HutangPiutangMsAcc.Mutation_Account_From,
                Description = tmpdesc,
                OfficeCode = kodeoffice,
                MS_AccountTo_Id = HutangPiutangMsAcc.Account_Currency_To.Id, //valas
                CIFNumberFrom = HutangPiutangMsAcc.Account_Currency_From.CIFNumber,
                CIFNumberTo = HutangPiutangMsAcc.Account_Currency_To.CIFNumber,
                Trans_Index = _Id.ToString()
            };

            // Customer loans get "018" or "017" depending on hasho, and all other loans get "004".
            // For example, isCustomer true with hasho false gives "017".
            if (isCustomer)
            {
                acctrhydebit.Trans_TypeCode = hasho ? "018" : "017";
            }
            else
            {
                acctrhydebit.Trans_TypeCode = "004";
            }
            // Only the combination isRecv true and isCustomer false creates this debit. Every
            // other combination builds the row and sets its type code but does not pass it to
            // Create.
            if (isRecv && !isCustomer)
            {
                m_ACCTransRepository.Create(acctrhydebit);
            }            

            // The credit mirrors the debit: it books Mutation_Account_To on the target account and
            // points MS_AccountTo_Id back at the source account.
            Account_Transaction valascredit = new Account_Transaction()
            {
                AccTrans_No = _Book_AccTrans_No.AccTrans_No,
                MS_Account = HutangPiutangMsAcc.Account_Currency_To, //valas
                RefTrans_Code = trxcode,
                Mutation_Account = HutangPiutangMsAcc.Mutation_Account_To,
                Description = tmpdesc,
                OfficeCode = kodeoffice,
                MS_AccountTo_Id = HutangPiutangMsAcc.Account_Currency_From.Id, //acc trh
                CIFNumberFrom = HutangPiutangMsAcc.Account_Currency_To.CIFNumber,
                CIFNumberTo = HutangPiutangMsAcc.Account_Currency_From.CIFNumber,
                Trans_Index = _Id.ToString()
            };

            if (isCustomer)
            {
                valascredit.Trans_TypeCode = hasho ? "018" : "017";
            }
            else
            {
                valascredit.Trans_TypeCode = "004";
            }

            // The same condition as the debit applies, so the two rows are always created together
            // or not at all.
            if (isRecv && !isCustomer)
                m_ACCTransRepository.Create(valascredit);

            // Both lists are fetched before any Status is changed. These loops have no null check,
            // so the repository must return a list for each call.
            var tradestatus = m_ACCTransRepository.GetAccTransactionsListForUpdate(trxcode, 3);
            var recstatus = m_ACCTransRepository.GetAccTransactionsListForUpdate(trxcode, 2);

            // This send-side pass runs whatever isRecv is, so a send-only call still moves Status
            // 3 rows to 4.
            foreach (var _tra in tradestatus)
            {
                if (_tra.Status == 3)
                {
                    _tra.Status = 4;
                    m_ACCTransRepository.Update(_tra);
                }
            }

            // The receive-side pass runs only when isRecv is true; with isRecv false, rows at
            // Status 2 stay at 2.
            if (isRecv)
            {
                foreach (var _rec in recstatus)
                {
                    if (_rec.Status == 2)
                    {
                        _rec.Status = 1;
                        m_ACCTransRepository.Update(_rec);
                    }
                }
            }

            // A single Commit covers the created rows and every status change made above.
            unitOfWork.Commit();
        }

        #endregion call from within office receive & sent by accmix
    }
}
