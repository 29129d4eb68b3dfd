/*
 * Posts grouped ledger rows to the account transaction repository for balancing, loan, drop and
 * collect movements between paired currency accounts. Every public method follows the same
 * sequence: it draws a book transaction number from m_BookAccTransService for trxcode, creates a
 * unit of work from m_unitOfWorkFactory, builds up to four Account_Transaction rows, passes each
 * one to m_ACCTransRepository.Create, and calls Commit once at the end. All rows written by one
 * call share one AccTrans_No and one Trans_Index string, which is what ties them together as a
 * single posting. The Pairing_Master_Account arguments supply the From and To accounts and their
 * mutation amounts, and kodeoffice is copied into both OfficeCode and RefOfficeCode on every row.
 */
using Unity;
using Dalrilin.BLL;
using Dalrilin.CommBus.ACCMT.BLL.Interface;
using Dalrilin.CommBus.ACCMT.DAL.Interface;
using Dalrilin.CommBus.ACCMT.DomainModel;
using Dalrilin.CommBus.KYC.DAL.Interface;
using Dalrilin.CommBus.KYC.DomainModel;
using Dalrilin.DAL.Interface.UnitOfWork;
using Dalrilin.DomainModel;
using Dalrilin.Exception;
using Dalrilin.Valas.DAL.Interface;
using Dalrilin.Valas.DomainModel;
using System;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Linq.Expressions;

namespace Dalrilin.CommBus.ACCMT.BLL
{
    public partial class AccountTransactionService : PagingService, IAccountTransService
    {
        /// <summary>
        /// Writes two rows against the same account, ACCHP.Account_Currency_From, carrying opposite
        /// amounts so they net to zero there. For example, a Mutation_Account_From of 1000 gives a
        /// -1000 row with Status 1 and type "056" and a +1000 row with Status 4 and type "018". On
        /// both rows the counterpart id and CIF numbers run from ACCHP's From account to its To
        /// account.
        /// </summary>
        public void Transfer_Balancing_Adjust_Office_Multi(Pairing_Master_Account ACCBN, Pairing_Master_Account ACCHP, string agentname, string trxcode, string kodeoffice)
        {
            // gs is used only as the second argument to CreateNewBookTransNo, and a new one is
            // generated on every call.
            Guid gs = Guid.NewGuid();
            // AccTrans_No from this result is stamped on every row below, so every row of this
            // call shares one transaction number.
            var bookTransNo = m_BookAccTransService.CreateNewBookTransNo(trxcode, gs);
            // Commit is called once, after every row has been passed to Create, so an exception
            // thrown before that point means Commit is never called on this unit of work.
            var unitOfWork = m_unitOfWorkFactory.Create();
            string ket = "";
            Account_Transaction act;
            // One GUID string is shared as Trans_Index by every row of this call; it is separate
            // from gs.
            Guid gAccTrans_Index = Guid.NewGuid();

            // Cif_Reg on ACCHP's From account is dereferenced here, so a null there throws before
            // any row is created.
            ket = "PINJAM MEMINJAM (Transfer from  " + ACCHP.Account_Currency_From.Cif_Reg.Name + " to " + agentname + " )";

            // This first leg takes the negated From amount; it must stay the exact opposite of the
            // next row for the pair to balance.
            act = new Account_Transaction
            {
                AccTrans_No = bookTransNo.AccTrans_No,
                MS_Account = ACCHP.Account_Currency_From,
                RefTrans_Code = trxcode,
                Mutation_Account = -ACCHP.Mutation_Account_From,
                Description = ket,
                OfficeCode = kodeoffice,
                Status = 1,
                Trans_TypeCode = "056",
                MS_AccountTo_Id = ACCHP.Account_Currency_To.Id,
                CIFNumberFrom = ACCHP.Account_Currency_From.CIFNumber,
                CIFNumberTo = ACCHP.Account_Currency_To.CIFNumber,
                Trans_Index = gAccTrans_Index.ToString(),
                RefOfficeCode = kodeoffice,
            };
            m_ACCTransRepository.Create(act);

            // This second leg posts the same account with the un-negated amount, a different
            // Status and a different type code.
            act = new Account_Transaction
            {
                AccTrans_No = bookTransNo.AccTrans_No,
                MS_Account = ACCHP.Account_Currency_From,
                RefTrans_Code = trxcode,
                Mutation_Account = ACCHP.Mutation_Account_From,
                Description = ket,
                OfficeCode = kodeoffice,
                Status = 4,
                Trans_TypeCode = "018",
                MS_AccountTo_Id = ACCHP.Account_Currency_To.Id,
                CIFNumberFrom = ACCHP.Account_Currency_From.CIFNumber,
                CIFNumberTo = ACCHP.Account_Currency_To.CIFNumber,
                Trans_Index = gAccTrans_Index.ToString(),
                RefOfficeCode = kodeoffice,
            };
            m_ACCTransRepository.Create(act);


            // Commit runs only after both rows have been handed to the repository.
            unitOfWork.Commit();
        }
        /// <summary>
        /// Writes four rows, all with type "016". ACCBN's From and To accounts receive their
        /// mutation amounts as given, with Status 4 on the From row and Status 1 on the To row,
        /// while ACCHP's From and To accounts receive negated amounts. For example, with BN amounts
        /// of 1000 and 1000 and HP amounts of 1000 and 1000, the rows carry +1000, +1000, -1000 and
        /// -1000 in that order.
        /// </summary>
        public void Transfer_Balancing_Adjust_Multi(Pairing_Master_Account ACCBN, Pairing_Master_Account ACCHP, string agentname, string trxcode, string kodeoffice)
        {
            Guid gs = Guid.NewGuid();
            var bookTransNo = m_BookAccTransService.CreateNewBookTransNo(trxcode, gs);
            var unitOfWork = m_unitOfWorkFactory.Create();
            string ket = "";
            Account_Transaction act;
            Guid gAccTrans_Index = Guid.NewGuid();

            // Unlike the office variant, this description has no prefix and no closing
            // parenthesis.
            ket = "Transfer from  " + ACCHP.Account_Currency_From.Cif_Reg.Name + " to " + agentname;

            // BN From leg: its counterpart id and CIF numbers point from BN's From account to its
            // To account.
            act = new Account_Transaction
            {
                AccTrans_No = bookTransNo.AccTrans_No,
                MS_Account = ACCBN.Account_Currency_From,
                RefTrans_Code = trxcode,
                Mutation_Account = ACCBN.Mutation_Account_From,
                Description = ket,
                OfficeCode = kodeoffice,
                Status = 4,
                Trans_TypeCode = "016",
                MS_AccountTo_Id = ACCBN.Account_Currency_To.Id,
                CIFNumberFrom = ACCBN.Account_Currency_From.CIFNumber,
                CIFNumberTo = ACCBN.Account_Currency_To.CIFNumber,
                Trans_Index = gAccTrans_Index.ToString(),
                RefOfficeCode = kodeoffice,
            };
            m_ACCTransRepository.Create(act);

            // BN To leg: its counterpart id and CIF numbers are the same as on the From leg, with
            // only the account, amount and Status differing.
            act = new Account_Transaction
            {
                AccTrans_No = bookTransNo.AccTrans_No,
                MS_Account = ACCBN.Account_Currency_To,
                RefTrans_Code = trxcode,
                Mutation_Account = ACCBN.Mutation_Account_To,
                Description = ket,
                OfficeCode = kodeoffice,
                Status = 1,
                Trans_TypeCode = "016",
                MS_AccountTo_Id = ACCBN.Account_Currency_To.Id,
                CIFNumberFrom = ACCBN.Account_Currency_From.CIFNumber,
                CIFNumberTo = ACCBN.Account_Currency_To.CIFNumber,
                Trans_Index = gAccTrans_Index.ToString(),
                RefOfficeCode = kodeoffice,
            };
            m_ACCTransRepository.Create(act);

            // ACCHP rows have no Status assigned, and their CIF numbers are reversed:
            // CIFNumberFrom comes from ACCHP's To account and CIFNumberTo from its From account.
            act = new Account_Transaction
            {
                AccTrans_No = bookTransNo.AccTrans_No,
                MS_Account = ACCHP.Account_Currency_From,
                RefTrans_Code = trxcode,
                Mutation_Account = -ACCHP.Mutation_Account_From,
                Description = ket,
                OfficeCode = kodeoffice,
                Trans_TypeCode = "016",
                MS_AccountTo_Id = ACCHP.Account_Currency_From.Id,
                CIFNumberFrom = ACCHP.Account_Currency_To.CIFNumber,
                CIFNumberTo = ACCHP.Account_Currency_From.CIFNumber,
                Trans_Index = gAccTrans_Index.ToString(),
                RefOfficeCode = kodeoffice,
            };
            m_ACCTransRepository.Create(act);

            // This row posts to ACCHP's To account, but its counterpart id is still ACCHP's From
            // account, the same as on the previous row.
            act = new Account_Transaction
            {
                AccTrans_No = bookTransNo.AccTrans_No,
                MS_Account = ACCHP.Account_Currency_To,
                RefTrans_Code = trxcode,
                Mutation_Account = -ACCHP.Mutation_Account_To,
                Description = ket,
                OfficeCode = kodeoffice,
                Trans_TypeCode = "016",
                MS_AccountTo_Id = ACCHP.Account_Currency_From.Id,
                CIFNumberFrom = ACCHP.Account_Currency_To.CIFNumber,
                CIFNumberTo = ACCHP.Account_Currency_From.CIFNumber,
                Trans_Index = gAccTrans_Index.ToString(),
                RefOfficeCode = kodeoffice,
            };
            m_ACCTransRepository.Create(act);

            unitOfWork.Commit();
        }
        /// <summary>
        /// Chooses rows from the CounterPartType_Code of ACCHP's From holder and of both ACCBN
        /// holders, so it writes between zero and four rows. Example: with HP From "003", BN From
        /// "001" and BN To "002", it writes three rows: +To on BN To with Status 4 and type "018",
        /// +From on BN From with Status 4 and type "056", and -To on BN To with Status 1 and type
        /// "056". Each CounterPart chain is dereferenced, so a null anywhere in it throws before
        /// Commit.
        /// </summary>
        public void Transfer_Balancing_Cust(Pairing_Master_Account ACCBN, Pairing_Master_Account ACCHP, string agentname, string trxcode, string kodeoffice)
        {
            Guid gs = Guid.NewGuid();
            var bookTransNo = m_BookAccTransService.CreateNewBookTransNo(trxcode, gs);
            var unitOfWork = m_unitOfWorkFactory.Create();
            string ket = "";
            Account_Transaction act;
            Guid gAccTrans_Index = Guid.NewGuid();

            // Every comparison below re-reads the same navigation chain from ACCHP's From account.
            ket = "PINJAM MEMINJAM (Transfer from  " + ACCHP.Account_Currency_From.Cif_Reg.Name + " to " + agentname + " )";
            // This check stands alone, outside the "006"/"004" chain below; because all three
            // compare the same code, at most one of the three rows is written.
            if (ACCHP.Account_Currency_From.Cif_Reg.CounterPart.CounterPart_Type.CounterPartType_Code == "003")
            {
                // The "003" row uses BN's To amount on BN's To account, with the counterpart
                // pointing back to BN's From account.
                act = new Account_Transaction
                {
                    AccTrans_No = bookTransNo.AccTrans_No,
                    MS_Account = ACCBN.Account_Currency_To,
                    RefTrans_Code = trxcode,
                    Mutation_Account = ACCBN.Mutation_Account_To,
                    Description = ket,
                    OfficeCode = kodeoffice,
                    Status = 4,
                    Trans_TypeCode = "018",
                    MS_AccountTo_Id = ACCBN.Account_Currency_From.Id,
                    CIFNumberFrom = ACCBN.Account_Currency_To.CIFNumber,
                    CIFNumberTo = ACCBN.Account_Currency_From.CIFNumber,
                    Trans_Index = gAccTrans_Index.ToString(),
                    RefOfficeCode = kodeoffice,
                };
                m_ACCTransRepository.Create(act);
            }
            // Both branches of this chain post to BN's To account but use Mutation_Account_From,
            // not Mutation_Account_To.
            if (ACCHP.Account_Currency_From.Cif_Reg.CounterPart.CounterPart_Type.CounterPartType_Code == "006")
            {
                act = new Account_Transaction
                {
                    AccTrans_No = bookTransNo.AccTrans_No,
                    MS_Account = ACCBN.Account_Currency_To,
                    RefTrans_Code = trxcode,
                    Mutation_Account = ACCBN.Mutation_Account_From,
                    Description = ket,
                    OfficeCode = kodeoffice,
                    Status = 4,
                    Trans_TypeCode = "018",
                    MS_AccountTo_Id = ACCBN.Account_Currency_From.Id,
                    CIFNumberFrom = ACCBN.Account_Currency_To.CIFNumber,
                    CIFNumberTo = ACCBN.Account_Currency_From.CIFNumber,
                    Trans_Index = gAccTrans_Index.ToString(),
                    RefOfficeCode = kodeoffice,
                };
                m_ACCTransRepository.Create(act);
            }
            else if (ACCHP.Account_Currency_From.Cif_Reg.CounterPart.CounterPart_Type.CounterPartType_Code == "004")
            {
                // The "004" row has no Status assigned, and it takes its counterpart id and CIF
                // numbers from ACCHP rather than ACCBN.
                act = new Account_Transaction
                {
                    AccTrans_No = bookTransNo.AccTrans_No,
                    MS_Account = ACCBN.Account_Currency_To,
                    RefTrans_Code = trxcode,
                    Mutation_Account = ACCBN.Mutation_Account_From,
                    Description = ket,
                    OfficeCode = kodeoffice,
                    Trans_TypeCode = "056",
                    MS_AccountTo_Id = ACCHP.Account_Currency_To.Id,
                    CIFNumberFrom = ACCHP.Account_Currency_From.CIFNumber,
                    CIFNumberTo = ACCHP.Account_Currency_To.CIFNumber,
                    Trans_Index = gAccTrans_Index.ToString(),
                    RefOfficeCode = kodeoffice,
                };
                m_ACCTransRepository.Create(act);
            }

            // This test is independent of ACCHP's code: any BN From holder typed "001" or "002"
            // gets a +From row on that account.
            if (ACCBN.Account_Currency_From.Cif_Reg.CounterPart.CounterPart_Type.CounterPartType_Code == "001" || ACCBN.Account_Currency_From.Cif_Reg.CounterPart.CounterPart_Type.CounterPartType_Code == "002")
            {
                act = new Account_Transaction
                {
                    AccTrans_No = bookTransNo.AccTrans_No,
                    MS_Account = ACCBN.Account_Currency_From,
                    RefTrans_Code = trxcode,
                    Mutation_Account = ACCBN.Mutation_Account_From,
                    Description = ket,
                    OfficeCode = kodeoffice,
                    Status = 4,
                    Trans_TypeCode = "056",
                    MS_AccountTo_Id = ACCBN.Account_Currency_From.Id,
                    CIFNumberFrom = ACCBN.Account_Currency_To.CIFNumber,
                    CIFNumberTo = ACCBN.Account_Currency_From.CIFNumber,
                    Trans_Index = gAccTrans_Index.ToString(),
                    RefOfficeCode = kodeoffice,
                };
                m_ACCTransRepository.Create(act);
            }

            // The last row is written only when BN's To holder is "001" or "002"; ACCHP's code
            // then decides the sign of the amount.
            if (ACCBN.Account_Currency_To.Cif_Reg.CounterPart.CounterPart_Type.CounterPartType_Code == "001" || ACCBN.Account_Currency_To.Cif_Reg.CounterPart.CounterPart_Type.CounterPartType_Code == "002")
            {
                 // For an HP holder typed "006" the To amount is posted unchanged.
                 if (ACCHP.Account_Currency_From.Cif_Reg.CounterPart.CounterPart_Type.CounterPartType_Code == "006")
                {
                    act = new Account_Transaction
                    {
                        AccTrans_No = bookTransNo.AccTrans_No,
                        MS_Account = ACCBN.Account_Currency_To,
                        RefTrans_Code = trxcode,
                        Mutation_Account = ACCBN.Mutation_Account_To,
                        Description = ket,
                        OfficeCode = kodeoffice,
                        Status = 1,
                        Trans_TypeCode = "056",
                        MS_AccountTo_Id = ACCBN.Account_Currency_From.Id,
                        CIFNumberFrom = ACCBN.Account_Currency_To.CIFNumber,
                        CIFNumberTo = ACCBN.Account_Currency_From.CIFNumber,
                        Trans_Index = gAccTrans_Index.ToString(),
                        RefOfficeCode = kodeoffice,
                    };
                    m_ACCTransRepository.Create(act);
                }
                else
                {
                    // For any other HP code the sign depends on "004": with Mutation_Account_To
                    // 500, an HP code of "004" posts +500, while "003" or any unmatched code posts
                    // -500.
                    act = new Account_Transaction
                    {
                        AccTrans_No = bookTransNo.AccTrans_No,
                        MS_Account = ACCBN.Account_Currency_To,
                        RefTrans_Code = trxcode,
                        Mutation_Account = ACCHP.Account_Currency_From.Cif_Reg.CounterPart.CounterPart_Type.CounterPartType_Code == "004" ? ACCBN.Mutation_Account_To : -ACCBN.Mutation_Account_To,
                        Description = ket,
                        OfficeCode = kodeoffice,
                        Status = 1,
                        Trans_TypeCode = "056",
                        MS_AccountTo_Id = ACCBN.Account_Currency_From.Id,
                        CIFNumberFrom = ACCBN.Account_Currency_To.CIFNumber,
                        CIFNumberTo = ACCBN.Account_Currency_From.CIFNumber,
                        Trans_Index = gAccTrans_Index.ToString(),
                        RefOfficeCode = kodeoffice,
                    };
                    m_ACCTransRepository.Create(act);
                }

            }

            // Commit is reached even when no condition matched and no row was created; the book
            // number has already been drawn by then.
            unitOfWork.Commit();
        }
        /// <summary>
        /// Writes two rows, both on ACCBN.Account_Currency_To. The first carries
        /// Mutation_Account_From with Status 4 and type "018", and takes its counterpart id and CIF
        /// numbers from ACCHP's From-to-To pair. The second carries Mutation_Account_To with Status
        /// 1 and type "056", and points back to BN's From account. Besides these references, ACCHP
        /// supplies the holder name used in the description.
        /// </summary>
        public void Transfer_Balancing_AgentToCust(Pairing_Master_Account ACCBN, Pairing_Master_Account ACCHP, string agentname, string trxcode, string kodeoffice)
        {
            Guid gs = Guid.NewGuid();
            var bookTransNo = m_BookAccTransService.CreateNewBookTransNo(trxcode, gs);
            var unitOfWork = m_unitOfWorkFactory.Create();
            string ket = "";
            Account_Transaction act;
            Guid gAccTrans_Index = Guid.NewGuid();

            ket = "PINJAM MEMINJAM (Transfer from  " + ACCHP.Account_Currency_From.Cif_Reg.Name + " to " + agentname + " )";

            // The amount comes from BN's From side even though the row is posted on BN's To
            // account.
            act = new Account_Transaction
            {
                AccTrans_No = bookTransNo.AccTrans_No,
                MS_Account = ACCBN.Account_Currency_To,
                RefTrans_Code = trxcode,
                Mutation_Account = ACCBN.Mutation_Account_From,
                Description = ket,
                OfficeCode = kodeoffice,
                Status = 4,
                Trans_TypeCode = "018",
                MS_AccountTo_Id = ACCHP.Account_Currency_To.Id,
                CIFNumberFrom = ACCHP.Account_Currency_From.CIFNumber,
                CIFNumberTo = ACCHP.Account_Currency_To.CIFNumber,
                Trans_Index = gAccTrans_Index.ToString(),
                RefOfficeCode = kodeoffice,
            };
            m_ACCTransRepository.Create(act);

            // This row has the same shape as the final "056" row in Transfer_Balancing_Cust, with
            // a fixed positive amount.
            act = new Account_Transaction
            {
                AccTrans_No = bookTransNo.AccTrans_No,
                MS_Account = ACCBN.Account_Currency_To,
                RefTrans_Code = trxcode,
                Mutation_Account = ACCBN.Mutation_Account_To,
                Description = ket,
                OfficeCode = kodeoffice,
                Status = 1,
                Trans_TypeCode = "056",
                MS_AccountTo_Id = ACCBN.Account_Currency_From.Id,
                CIFNumberFrom = ACCBN.Account_Currency_To.CIFNumber,
                CIFNumberTo = ACCBN.Account_Currency_From.CIFNumber,
                Trans_Index = gAccTrans_Index.ToString(),
                RefOfficeCode = kodeoffice,
            };
            m_ACCTransRepository.Create(act);



            unitOfWork.Commit();
        }
        /// <summary>
        /// Writes a single row: BN's To amount posted to BN's To account with Status 1 and type
        /// "056", and the counterpart pointing back to BN's From account. ACCHP only contributes
        /// the holder name in the description.
        /// </summary>
        public void Transfer_Balancing_AgentToHO(Pairing_Master_Account ACCBN, Pairing_Master_Account ACCHP, string agentname, string trxcode, string kodeoffice)
        {
            Guid gs = Guid.NewGuid();
            var bookTransNo = m_BookAccTransService.CreateNewBookTransNo(trxcode, gs);
            var unitOfWork = m_unitOfWorkFactory.Create();
            string ket = "";
            Account_Transaction act;
            Guid gAccTrans_Index = Guid.NewGuid();

            ket = "Transfer from  " + ACCHP.Account_Currency_From.Cif_Reg.Name + " to " + agentname;

            act = new Account_Transaction
            {
                AccTrans_No = bookTransNo.AccTrans_No,
                MS_Account = ACCBN.Account_Currency_To,
                RefTrans_Code = trxcode,
                Mutation_Account = ACCBN.Mutation_Account_To,
                Description = ket,
                OfficeCode = kodeoffice,
                Status = 1,
                Trans_TypeCode = "056",
                MS_AccountTo_Id = ACCBN.Account_Currency_From.Id,
                CIFNumberFrom = ACCBN.Account_Currency_To.CIFNumber,
                CIFNumberTo = ACCBN.Account_Currency_From.CIFNumber,
                Trans_Index = gAccTrans_Index.ToString(),
                RefOfficeCode = kodeoffice,
            };
            m_ACCTransRepository.Create(act);


            unitOfWork.Commit();
        }

        /// <summary>
        /// The only method here that takes a single pairing. It writes two rows on
        /// ACCBN.Account_Currency_To with opposite amounts, a "018" row carrying the negated To
        /// amount and a "056" row carrying it unchanged. Status is derived from the sign of each
        /// row's own amount: 1 when positive, otherwise 4.
        /// </summary>
        public void LoanHo(Pairing_Master_Account ACCBN, string agentname, string trxcode, string kodeoffice)
        {
            Guid gs = Guid.NewGuid();
            var bookTransNo = m_BookAccTransService.CreateNewBookTransNo(trxcode, gs);
            var unitOfWork = m_unitOfWorkFactory.Create();
            string ket = "";
            Account_Transaction act;
            Guid gAccTrans_Index = Guid.NewGuid();

            // The description uses the holder name from BN's From account, so its Cif_Reg must be
            // non-null.
            ket = "PINJAM MEMINJAM TT CUST  " + ACCBN.Account_Currency_From.Cif_Reg.Name;

            // Example: with Mutation_Account_To 500, this row gets -500 and Status 4; with -200,
            // it gets +200 and Status 1; with 0, it gets 0 and Status 4.
            act = new Account_Transaction
            {
                AccTrans_No = bookTransNo.AccTrans_No,
                MS_Account = ACCBN.Account_Currency_To,
                RefTrans_Code = trxcode,
                Mutation_Account = -ACCBN.Mutation_Account_To,
                Description = ket,
                OfficeCode = kodeoffice,
                Status = -ACCBN.Mutation_Account_To > 0 ? 1 : 4,
                Trans_TypeCode = "018",
                MS_AccountTo_Id = ACCBN.Account_Currency_From.Id,
                CIFNumberFrom = ACCBN.Account_Currency_To.CIFNumber,
                CIFNumberTo = ACCBN.Account_Currency_From.CIFNumber,
                Trans_Index = gAccTrans_Index.ToString(),
                RefOfficeCode = kodeoffice,
            };
            m_ACCTransRepository.Create(act);

            // This row mirrors the previous one: 500 gives +500 with Status 1, and 0 gives Status
            // 4, the same as the first row, because neither amount is positive.
            act = new Account_Transaction
            {
                AccTrans_No = bookTransNo.AccTrans_No,
                MS_Account = ACCBN.Account_Currency_To,
                RefTrans_Code = trxcode,
                Mutation_Account = ACCBN.Mutation_Account_To,
                Description = ket,
                OfficeCode = kodeoffice,
                Status = ACCBN.Mutation_Account_To > 0 ? 1 : 4,
                Trans_TypeCode = "056",
                MS_AccountTo_Id = ACCBN.Account_Currency_From.Id,
                CIFNumberFrom = ACCBN.Account_Currency_To.CIFNumber,
                CIFNumberTo = ACCBN.Account_Currency_From.CIFNumber,
                Trans_Index = gAccTrans_Index.ToString(),
                RefOfficeCode = kodeoffice,
            };
            m_ACCTransRepository.Create(act);


            unitOfWork.Commit();
        }

        /// <summary>
        /// Writes a two-leg transfer within ACCBN: the From account gets Mutation_Account_From with
        /// Status 4, and the To account gets Mutation_Account_To with Status 1, both typed "056".
        /// Each leg names the other account as its counterpart and swaps the CIF numbers to match.
        /// </summary>
        public void DROP_CURR_TO_AGENT(Pairing_Master_Account ACCBN, Pairing_Master_Account ACCHP, string agentname, string trxcode, string kodeoffice)
        {
            Guid gs = Guid.NewGuid();
            var bookTransNo = m_BookAccTransService.CreateNewBookTransNo(trxcode, gs);
            var unitOfWork = m_unitOfWorkFactory.Create();
            string ket = "";
            Account_Transaction act;
            Guid gAccTrans_Index = Guid.NewGuid();

            // The description only mentions agentname, with no holder name.
            ket = "DROP TO " + agentname;
            // The From leg's counterpart id is BN's To account, and its CIF numbers run From then
            // To.
            act = new Account_Transaction
            {
                AccTrans_No = bookTransNo.AccTrans_No,
                MS_Account = ACCBN.Account_Currency_From,
                RefTrans_Code = trxcode,
                Mutation_Account = ACCBN.Mutation_Account_From,
                Description = ket,
                OfficeCode = kodeoffice,
                Status = 4,
                Trans_TypeCode = "056",
                MS_AccountTo_Id = ACCBN.Account_Currency_To.Id,
                CIFNumberFrom = ACCBN.Account_Currency_From.CIFNumber,
                CIFNumberTo = ACCBN.Account_Currency_To.CIFNumber,
                Trans_Index = gAccTrans_Index.ToString(),
                RefOfficeCode = kodeoffice,
            };
            m_ACCTransRepository.Create(act);

            // The To leg's counterpart id is BN's From account, and its CIF numbers run To then
            // From.
            act = new Account_Transaction
            {
                AccTrans_No = bookTransNo.AccTrans_No,
                MS_Account = ACCBN.Account_Currency_To,
                RefTrans_Code = trxcode,
                Mutation_Account = ACCBN.Mutation_Account_To,
                Description = ket,
                OfficeCode = kodeoffice,
                Status = 1,
                Trans_TypeCode = "056",
                MS_AccountTo_Id = ACCBN.Account_Currency_From.Id,
                CIFNumberFrom = ACCBN.Account_Currency_To.CIFNumber,
                CIFNumberTo = ACCBN.Account_Currency_From.CIFNumber,
                Trans_Index = gAccTrans_Index.ToString(),
                RefOfficeCode = kodeoffice,
            };
            m_ACCTransRepository.Create(act);

            
            unitOfWork.Commit();
        }

        /// <summary>
        /// Writes the same two legs as DROP_CURR_TO_AGENT, with identical amounts, Status values
        /// and type codes; only the description differs, as it is prefixed with the holder name of
        /// BN's From account.
        /// </summary>
        public void DROP_CURR_TO_COURIER(Pairing_Master_Account ACCBN, Pairing_Master_Account ACCHP, string agentname, string trxcode, string kodeoffice)
        {
            Guid gs = Guid.NewGuid();
            var bookTransNo = m_BookAccTransService.CreateNewBookTransNo(trxcode, gs);
            var unitOfWork = m_unitOfWorkFactory.Create();
            string ket = "";
            Account_Transaction act;
            Guid gAccTrans_Index = Guid.NewGuid();

            // BN's From account must have a non-null Cif_Reg, or this line throws before any row
            // is created.
            ket = ACCBN.Account_Currency_From.Cif_Reg.Name + " DROP TO " + agentname;
            act = new Account_Transaction
            {
                AccTrans_No = bookTransNo.AccTrans_No,
                MS_Account = ACCBN.Account_Currency_From,
                RefTrans_Code = trxcode,
                Mutation_Account = ACCBN.Mutation_Account_From,
                Description = ket,
                OfficeCode = kodeoffice,
                Status = 4,
                Trans_TypeCode = "056",
                MS_AccountTo_Id = ACCBN.Account_Currency_To.Id,
                CIFNumberFrom = ACCBN.Account_Currency_From.CIFNumber,
                CIFNumberTo = ACCBN.Account_Currency_To.CIFNumber,
                Trans_Index = gAccTrans_Index.ToString(),
                RefOfficeCode = kodeoffice,
            };
            m_ACCTransRepository.Create(act);

            act = new Account_Transaction
            {
                AccTrans_No = bookTransNo.AccTrans_No,
                MS_Account = ACCBN.Account_Currency_To,
                RefTrans_Code = trxcode,
                Mutation_Account = ACCBN.Mutation_Account_To,
                Description = ket,
                OfficeCode = kodeoffice,
                Status = 1,
                Trans_TypeCode = "056",
                MS_AccountTo_Id = ACCBN.Account_Currency_From.Id,
                CIFNumberFrom = ACCBN.Account_Currency_To.CIFNumber,
                CIFNumberTo = ACCBN.Account_Currency_From.CIFNumber,
                Trans_Index = gAccTrans_Index.ToString(),
                RefOfficeCode = kodeoffice,
            };
            m_ACCTransRepository.Create(act);


            unitOfWork.Commit();
        }

        /// <summary>
        /// Writes three "056" rows: the same two BN legs as the drop methods, plus a third row on
        /// ACCHP's From account carrying Mutation_Account_From unchanged, with its counterpart set
        /// to ACCHP's To account. The third row has no Status assigned.
        /// </summary>
        public void COLLECT_CURR_TO_COURIER(Pairing_Master_Account ACCBN, Pairing_Master_Account ACCHP, string agentname, string trxcode, string kodeoffice)
        {
            Guid gs = Guid.NewGuid();
            var bookTransNo = m_BookAccTransService.CreateNewBookTransNo(trxcode, gs);
            var unitOfWork = m_unitOfWorkFactory.Create();
            string ket = "";
            Account_Transaction act;
            Guid gAccTrans_Index = Guid.NewGuid();

            ket = "COLLECT FROM " + agentname;
            // The BN From leg uses Status 4, and the To leg that follows uses Status 1, matching
            // the drop methods.
            act = new Account_Transaction
            {
                AccTrans_No = bookTransNo.AccTrans_No,
                MS_Account = ACCBN.Account_Currency_From,
                RefTrans_Code = trxcode,
                Mutation_Account = ACCBN.Mutation_Account_From,
                Description = ket,
                OfficeCode = kodeoffice,
                Status = 4,
                Trans_TypeCode = "056",
                MS_AccountTo_Id = ACCBN.Account_Currency_To.Id,
                CIFNumberFrom = ACCBN.Account_Currency_From.CIFNumber,
                CIFNumberTo = ACCBN.Account_Currency_To.CIFNumber,
                Trans_Index = gAccTrans_Index.ToString(),
                RefOfficeCode = kodeoffice,
            };
            m_ACCTransRepository.Create(act);

            act = new Account_Transaction
            {
                AccTrans_No = bookTransNo.AccTrans_No,
                MS_Account = ACCBN.Account_Currency_To,
                RefTrans_Code = trxcode,
                Mutation_Account = ACCBN.Mutation_Account_To,
                Description = ket,
                OfficeCode = kodeoffice,
                Status = 1,
                Trans_TypeCode = "056",
                MS_AccountTo_Id = ACCBN.Account_Currency_From.Id,
                CIFNumberFrom = ACCBN.Account_Currency_To.CIFNumber,
                CIFNumberTo = ACCBN.Account_Currency_From.CIFNumber,
                Trans_Index = gAccTrans_Index.ToString(),
                RefOfficeCode = kodeoffice,
            };
            m_ACCTransRepository.Create(act);

            ket = "COLLECT FROM " + agentname;
            // The amount is posted without negation, unlike the ACCHP rows in the adjust methods.
            act = new Account_Transaction
            {
                AccTrans_No = bookTransNo.AccTrans_No,
                MS_Account = ACCHP.Account_Currency_From,
                RefTrans_Code = trxcode,
                Mutation_Account = ACCHP.Mutation_Account_From,
                Description = ket,
                OfficeCode = kodeoffice,
                Trans_TypeCode = "056",
                MS_AccountTo_Id = ACCHP.Account_Currency_To.Id,
                CIFNumberFrom = ACCHP.Account_Currency_From.CIFNumber,
                CIFNumberTo = ACCHP.Account_Currency_To.CIFNumber,
                Trans_Index = gAccTrans_Index.ToString(),
                RefOfficeCode = kodeoffice,
            };
            m_ACCTransRepository.Create(act);


            // Commit runs once, after all three rows have been passed to Create.
            unitOfWork.Commit();
        }
    }
}
