/*
 * Posts account transaction rows for overseas agent collections, transfers and adjustments, and
 * for balancing transfers. Each method works in the same order: it reserves a booking number from
 * m_BookAccTransService for the transaction code, opens a unit of work from m_unitOfWorkFactory,
 * adds Account_Transaction rows through m_ACCTransRepository, then commits. A
 * Pairing_Master_Account supplies both sides of a posting: From and To currency accounts with
 * their mutation amounts. Rows of one posting share a booking number, and the two sides of a pair
 * share one Trans_Index Guid string. The overseas methods write a fixed set of rows; the last two
 * balancing methods pick rows by counterpart type codes.
 */
using Dalrilin.Exception;
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using Dalrilin.BLL;
using Dalrilin.CommBus.ACCMT.BLL.Interface;
using Dalrilin.CommBus.ACCMT.DAL.Interface;
using Dalrilin.CommBus.ACCMT.DomainModel;
using Dalrilin.DAL.Interface.Repositories;
using Dalrilin.DomainModel;
using Dalrilin.DAL.Interface.UnitOfWork;

namespace Dalrilin.CommBus.ACCMT.BLL
{
	/// <summary>
	/// Service class for account transactions
	/// </summary>
	public partial class AccountTransactionService : PagingService, IAccountTransService
	{
        /// <summary>
        /// Writes three type "025" rows under one booking number: one row for the To side of ACCBN,
        /// and a From and To pair for ACCHP. IsVoid changes only which description templates are
        /// used; the amounts and accounts stay the same.
        /// </summary>
        public void Trans_Overseas_Collect(Pairing_Master_Account ACCBN, Pairing_Master_Account ACCHP, string agentname, string carriername, string trxcode,string kodeoffice, bool IsVoid = false)
       {
            // The booking number is reserved before the unit of work is created, using a fresh
            // Guid as its key. All rows below carry No.AccTrans_No.
            Guid key = Guid.NewGuid();
            Book_AccTrans_No No = m_BookAccTransService.CreateNewBookTransNo(trxcode, key);
            // Rows created through m_ACCTransRepository are written together by uow.Commit at the
            // end of the method.
            IUnitOfWork uow = m_unitOfWorkFactory.Create();
            string strDescription = "";
            // Both description templates are filled with the carrier name, the ACCBN From currency
            // code, the agent name and the ACCBN From mutation, in that order.
            if (IsVoid)
                strDescription = string.Format(Common_Acc_Trans.InternationalAgent_CollectBN_DescVoid, carriername,ACCBN.Account_Currency_From.Currency_Code, agentname, ACCBN.Mutation_Account_From);
            else
                strDescription = string.Format(Common_Acc_Trans.InternationalAgent_CollectBN_Desc, carriername, ACCBN.Account_Currency_From.Currency_Code, agentname, ACCBN.Mutation_Account_From);

            // This Trans_Index belongs only to the ACCBN row. The ACCHP pair below gets its own
            // Guid, so the two groups can be told apart within the shared booking number.
            Guid keyTrans = Guid.NewGuid();
            //ACCBN
            Account_Transaction acc = new Account_Transaction
            {
                AccTrans_No = No.AccTrans_No,
                MS_Account = ACCBN.Account_Currency_To,
                RefTrans_Code = trxcode,
                Mutation_Account = ACCBN.Mutation_Account_To,
                Description = strDescription,
                OfficeCode = kodeoffice,
                Status = 1,
                Trans_TypeCode = "025",
                MS_AccountTo_Id = ACCBN.Account_Currency_From.Id,
                CIFNumberFrom = ACCBN.Account_Currency_To.CIFNumber,
                CIFNumberTo = ACCBN.Account_Currency_From.CIFNumber,
                Trans_Index = keyTrans.ToString(),
                RefOfficeCode = kodeoffice
            };
            // The ACCBN row is the only one here with Status set explicitly (1). It books the To
            // account and To mutation, and names the From account's Id and CIF as the
            // counterparty.
            m_ACCTransRepository.Create(acc);

            //ACCHP SOURCE
            strDescription = "";
            // The ACCHP templates take the office code, agent name, ACCHP From currency code and
            // ACCHP To mutation. The result is reused for both ACCHP rows.
            if (IsVoid)
                strDescription = string.Format(Common_Acc_Trans.InternationalAgent_CollectHP_DescVoid, kodeoffice, agentname, ACCHP.Account_Currency_From.Currency_Code, ACCHP.Mutation_Account_To);
            else
                strDescription = string.Format(Common_Acc_Trans.InternationalAgent_CollectHP_Desc, kodeoffice, agentname, ACCHP.Account_Currency_From.Currency_Code, ACCHP.Mutation_Account_To);

            // One Guid is shared by acc1 and acc2, which links the From and To sides of the ACCHP
            // posting.
            keyTrans = Guid.NewGuid();
            // This is the From side of ACCHP. Its counterparty fields point at the To account, and
            // the row after it mirrors them.
            Account_Transaction acc1 = new Account_Transaction
            {
                AccTrans_No = No.AccTrans_No,
                MS_Account = ACCHP.Account_Currency_From,
                RefTrans_Code = trxcode,
                Mutation_Account = ACCHP.Mutation_Account_From,
                Description = strDescription,
                OfficeCode = kodeoffice,
                Trans_TypeCode = "025",
                MS_AccountTo_Id = ACCHP.Account_Currency_To.Id,
                CIFNumberFrom = ACCHP.Account_Currency_From.CIFNumber,
                CIFNumberTo = ACCHP.Account_Currency_To.CIFNumber, 
                Trans_Index = keyTrans.ToString(),
                RefOfficeCode = kodeoffice
            };
            m_ACCTransRepository.Create(acc1);

            //ACCHP REC
            Account_Transaction acc2 = new Account_Transaction
            {
                AccTrans_No = No.AccTrans_No,
                MS_Account = ACCHP.Account_Currency_To,
                RefTrans_Code = trxcode,
                Mutation_Account = ACCHP.Mutation_Account_To,
                Description = strDescription,
                OfficeCode = kodeoffice,
                Trans_TypeCode = "025",
                MS_AccountTo_Id = ACCHP.Account_Currency_From.Id,
                CIFNumberFrom = ACCHP.Account_Currency_To.CIFNumber,
                CIFNumberTo = ACCHP.Account_Currency_From.CIFNumber,
                Trans_Index = keyTrans.ToString(),
                RefOfficeCode = kodeoffice
            };
            // A single commit writes all three rows.
            m_ACCTransRepository.Create(acc2);
            // Nothing in this method catches exceptions. If the commit fails, the booking number
            // reserved at the start has already been created.
            uow.Commit();

       }

        /// <summary>
        /// Moves an overseas agent balance by posting two type "026" pairs under two separate
        /// booking numbers. The ACCHP_Source pair uses trxcode, and the ACCHP_To pair uses
        /// trxcode2.
        /// </summary>
        public void Trans_Overseas_Transfer(Pairing_Master_Account ACCHP_Source, Pairing_Master_Account ACCHP_To, string agentname, string toagentname, string trxcode, string trxcode2, string kodeoffice)
        {
            // Two booking numbers are reserved in sequence, each with its own fresh Guid key. No
            // numbers the source pair and No1 numbers the receiving pair.
            Guid key = Guid.NewGuid();
            Book_AccTrans_No No = m_BookAccTransService.CreateNewBookTransNo(trxcode, key);

            key = Guid.NewGuid();
            Book_AccTrans_No No1 = m_BookAccTransService.CreateNewBookTransNo(trxcode2, key); 


            // The unit of work is opened only after both booking numbers exist.
            IUnitOfWork uow = m_unitOfWorkFactory.Create();

            //ACCHP Source
            string strDescription = "";
            // The template is filled with the office code, both agent names, the source From
            // currency code and the source From mutation.
            strDescription = string.Format(Common_Acc_Trans.InternationalAgent_TransferHP_Desc, kodeoffice, agentname, toagentname, ACCHP_Source.Account_Currency_From.Currency_Code, ACCHP_Source.Mutation_Account_From);

            // This Guid links acc and acc1, the From and To sides of the source pair.
            Guid keyTrans = Guid.NewGuid();
            Account_Transaction acc = new Account_Transaction
            {
                AccTrans_No = No.AccTrans_No,
                MS_Account = ACCHP_Source.Account_Currency_From,
                RefTrans_Code = trxcode,
                Mutation_Account = ACCHP_Source.Mutation_Account_From,
                Description = strDescription,
                OfficeCode = kodeoffice,
                Trans_TypeCode = "026",
                MS_AccountTo_Id = ACCHP_Source.Account_Currency_To.Id,
                CIFNumberFrom = ACCHP_Source.Account_Currency_From.CIFNumber,
                CIFNumberTo = ACCHP_Source.Account_Currency_To.CIFNumber,
                Trans_Index = keyTrans.ToString(),
                RefOfficeCode = kodeoffice
            };
            m_ACCTransRepository.Create(acc);

            // This is the mirror of acc: it books the source To account with the To mutation and
            // swaps the counterparty Id and CIF numbers.
            Account_Transaction acc1 = new Account_Transaction
            {
                AccTrans_No = No.AccTrans_No,
                MS_Account = ACCHP_Source.Account_Currency_To,
                RefTrans_Code = trxcode,
                Mutation_Account = ACCHP_Source.Mutation_Account_To,
                Description = strDescription,
                OfficeCode = kodeoffice,
                Trans_TypeCode = "026",
                MS_AccountTo_Id = ACCHP_Source.Account_Currency_From.Id,
                CIFNumberFrom = ACCHP_Source.Account_Currency_To.CIFNumber,
                CIFNumberTo = ACCHP_Source.Account_Currency_From.CIFNumber,
                Trans_Index = keyTrans.ToString(),
                RefOfficeCode = kodeoffice
            };
            m_ACCTransRepository.Create(acc1);

            //ACCHP TO
            strDescription = strDescription + " - RECV";
            // The receiving pair gets a new Trans_Index, and its description is the source text
            // with " - RECV" appended. For example, "X" becomes "X - RECV".
            keyTrans = Guid.NewGuid();
            // The receiving rows use No1 and trxcode2, so they sit under a different booking
            // number from the source rows.
            Account_Transaction acc2 = new Account_Transaction
            {
                AccTrans_No = No1.AccTrans_No,
                MS_Account = ACCHP_To.Account_Currency_From,
                RefTrans_Code = trxcode2,
                Mutation_Account = ACCHP_To.Mutation_Account_From,
                Description = strDescription,
                OfficeCode = kodeoffice,
                Trans_TypeCode = "026",
                MS_AccountTo_Id = ACCHP_To.Account_Currency_To.Id,
                CIFNumberFrom = ACCHP_To.Account_Currency_From.CIFNumber,
                CIFNumberTo = ACCHP_To.Account_Currency_To.CIFNumber,
                Trans_Index = keyTrans.ToString(),
                RefOfficeCode = kodeoffice
            };
            m_ACCTransRepository.Create(acc2);

            Account_Transaction acc3 = new Account_Transaction
            {
                AccTrans_No = No1.AccTrans_No,
                MS_Account = ACCHP_To.Account_Currency_To,
                RefTrans_Code = trxcode2,
                Mutation_Account = ACCHP_To.Mutation_Account_To,
                Description = strDescription,
                OfficeCode = kodeoffice,
                Trans_TypeCode = "026",
                MS_AccountTo_Id = ACCHP_To.Account_Currency_From.Id,
                CIFNumberFrom = ACCHP_To.Account_Currency_To.CIFNumber,
                CIFNumberTo = ACCHP_To.Account_Currency_From.CIFNumber,
                Trans_Index = keyTrans.ToString(),
                RefOfficeCode = kodeoffice
            };
            m_ACCTransRepository.Create(acc3);
            // All four rows across both booking numbers are committed in one call.
            uow.Commit();

        }

        /// <summary>
        /// Posts one type "027" pair, the From and To sides of ACCHP, under a single booking number
        /// and a shared Trans_Index.
        /// </summary>
        public void Trans_Overseas_Adjust(Pairing_Master_Account ACCHP, string agentname, string trxcode, string kodeoffice)
        {
            Guid key = Guid.NewGuid();
            Book_AccTrans_No No = m_BookAccTransService.CreateNewBookTransNo(trxcode, key);
            IUnitOfWork uow = m_unitOfWorkFactory.Create();
            //ACCHP Source
            string strDescription = "";
            // The template is filled with the office code, agent name, From currency code and From
            // mutation. Both rows use the same text.
            strDescription = string.Format(Common_Acc_Trans.InternationalAgent_AdjustHP_Desc, kodeoffice, agentname, ACCHP.Account_Currency_From.Currency_Code, ACCHP.Mutation_Account_From);

            // acc and acc1 share this Guid, so the two sides can be matched.
            Guid keyTrans = Guid.NewGuid();
            Account_Transaction acc = new Account_Transaction
            {
                AccTrans_No = No.AccTrans_No,
                MS_Account = ACCHP.Account_Currency_From,
                RefTrans_Code = trxcode,
                Mutation_Account = ACCHP.Mutation_Account_From,
                Description = strDescription,
                OfficeCode = kodeoffice,
                Trans_TypeCode = "027",
                MS_AccountTo_Id = ACCHP.Account_Currency_To.Id,
                CIFNumberFrom = ACCHP.Account_Currency_From.CIFNumber,
                CIFNumberTo = ACCHP.Account_Currency_To.CIFNumber,
                Trans_Index = keyTrans.ToString(),
                RefOfficeCode = kodeoffice
            };
            m_ACCTransRepository.Create(acc);

            // This is the To side. The account, the mutation and the counterparty fields are all
            // swapped relative to acc.
            Account_Transaction acc1 = new Account_Transaction
            {
                AccTrans_No = No.AccTrans_No,
                MS_Account = ACCHP.Account_Currency_To,
                RefTrans_Code = trxcode,
                Mutation_Account = ACCHP.Mutation_Account_To,
                Description = strDescription,
                OfficeCode = kodeoffice,
                Trans_TypeCode = "027",
                MS_AccountTo_Id = ACCHP.Account_Currency_From.Id,
                CIFNumberFrom = ACCHP.Account_Currency_To.CIFNumber,
                CIFNumberTo = ACCHP.Account_Currency_From.CIFNumber,
                Trans_Index = keyTrans.ToString(),
                RefOfficeCode = kodeoffice
            };
            m_ACCTransRepository.Create(acc1);
            // Both rows are written in one commit.
            uow.Commit();

        }
        /// <summary>
        /// Posts a type "056" pair for the From and To sides of ACCBN only. The ACCHP argument is
        /// not read anywhere in this method.
        /// </summary>
        public void Transfer_BalancingCustomer_Adjust(Pairing_Master_Account ACCBN, Pairing_Master_Account ACCHP, string agentname, string trxcode, string kodeoffice)
        {
            Guid key = Guid.NewGuid();
            Book_AccTrans_No No = m_BookAccTransService.CreateNewBookTransNo(trxcode, key);
            IUnitOfWork uow = m_unitOfWorkFactory.Create();
            //ACCBN FROM
            string strDescription = "";
            // The description names the ACCBN From account's CIF registration. The literal keeps
            // two spaces after "from", as in the sibling balancing methods. This reads
            // Cif_Reg.Name, so that registration must be loaded.
            strDescription = "Transfer from  " + ACCBN.Account_Currency_From.Cif_Reg.Name + " to " + agentname;
            Guid keyTrans = Guid.NewGuid(); 

            // This is the From row, and it sets no Status. The matching To row below sets Status =
            // 1.
            Account_Transaction acc = new Account_Transaction
            {
                AccTrans_No = No.AccTrans_No,
                MS_Account = ACCBN.Account_Currency_From,
                RefTrans_Code = trxcode,
                Mutation_Account = ACCBN.Mutation_Account_From,
                Description = strDescription,
                OfficeCode = kodeoffice, 
                Trans_TypeCode = "056",
                MS_AccountTo_Id = ACCBN.Account_Currency_To.Id,
                CIFNumberFrom = ACCBN.Account_Currency_From.CIFNumber,
                CIFNumberTo = ACCBN.Account_Currency_To.CIFNumber,
                Trans_Index = keyTrans.ToString(),
                RefOfficeCode = kodeoffice
            };
            m_ACCTransRepository.Create(acc);

            //ACCBN TO
            Account_Transaction acc1 = new Account_Transaction
            {
                AccTrans_No = No.AccTrans_No,
                MS_Account = ACCBN.Account_Currency_To,
                RefTrans_Code = trxcode,
                Mutation_Account = ACCBN.Mutation_Account_To,
                Description = strDescription,
                OfficeCode = kodeoffice,
                Status = 1,
                Trans_TypeCode = "056",
                MS_AccountTo_Id = ACCBN.Account_Currency_From.Id,
                CIFNumberFrom = ACCBN.Account_Currency_To.CIFNumber,
                CIFNumberTo = ACCBN.Account_Currency_From.CIFNumber,
                Trans_Index = keyTrans.ToString(),
                RefOfficeCode = kodeoffice
            };
            // The To row mirrors the From row's counterparty fields and shares its Trans_Index.
            m_ACCTransRepository.Create(acc1);

            strDescription = "BALANCING POSTING " + agentname;


            // The commit writes only the two ACCBN rows.
            uow.Commit();

        }
        /// <summary>
        /// Chooses rows by the counterpart type codes on the CIF registrations of ACCHP's From and
        /// To accounts and of ACCBN's accounts. Every row uses ACCBN accounts and shares one
        /// booking number and one Trans_Index. If no condition matches, no rows are added, but the
        /// unit of work is still committed.
        /// </summary>
        public void Transfer_BalancingOnlyHO_Adjust(Pairing_Master_Account ACCBN, Pairing_Master_Account ACCHP, string agentname, string trxcode, string kodeoffice)
        {
            Guid key = Guid.NewGuid();
            Book_AccTrans_No No = m_BookAccTransService.CreateNewBookTransNo(trxcode, key);
            IUnitOfWork uow = m_unitOfWorkFactory.Create();
            string strDescription = "";
            // The description is built from ACCHP's From registration name before any branch is
            // chosen. This requires Cif_Reg on that account to be loaded.
            strDescription = "Transfer from  " + ACCHP.Account_Currency_From.Cif_Reg.Name + " to " + agentname;

            Guid keyTrans = Guid.NewGuid();

            // The first two conditions exclude each other: the From code cannot be both "003" and
            // "001". So at most one of these two blocks runs.
            if (ACCHP.Account_Currency_From.Cif_Reg.CounterPart.CounterPart_Type.CounterPartType_Code == "003" &&
                ACCHP.Account_Currency_To.Cif_Reg.CounterPart.CounterPart_Type.CounterPartType_Code == "001")
            {

                //FROM OFFICE AT HO
                Account_Transaction acc = new Account_Transaction
                {
                    AccTrans_No = No.AccTrans_No,
                    MS_Account = ACCBN.Account_Currency_To,
                    RefTrans_Code = trxcode,
                    Mutation_Account = ACCBN.Mutation_Account_To,
                    Description = strDescription,
                    OfficeCode = kodeoffice,
                    Status = 1,
                    Trans_TypeCode = "018",
                    MS_AccountTo_Id = ACCBN.Account_Currency_From.Id,
                    CIFNumberFrom = ACCHP.Account_Currency_To.CIFNumber,
                    CIFNumberTo = ACCHP.Account_Currency_From.CIFNumber,
                    Trans_Index = keyTrans.ToString(),
                    RefOfficeCode = kodeoffice
                };
                m_ACCTransRepository.Create(acc);

            }
            // When From is "001" and To is "003", two rows are written. The first is a type "018"
            // row on the ACCBN To account carrying the From mutation, with Status 4. The second is
            // a type "056" row on the ACCBN From account carrying the To mutation, with Status 1.
            if (ACCHP.Account_Currency_From.Cif_Reg.CounterPart.CounterPart_Type.CounterPartType_Code == "001" &&
                ACCHP.Account_Currency_To.Cif_Reg.CounterPart.CounterPart_Type.CounterPartType_Code == "003")
            {

                //TO OFFICE AT HO
                Account_Transaction acc1 = new Account_Transaction
                {
                    AccTrans_No = No.AccTrans_No,
                    MS_Account = ACCBN.Account_Currency_To,
                    RefTrans_Code = trxcode,
                    Mutation_Account = ACCBN.Mutation_Account_From,
                    Description = strDescription,
                    OfficeCode = kodeoffice,
                    Status = 4,
                    Trans_TypeCode = "018",
                    MS_AccountTo_Id = ACCBN.Account_Currency_From.Id,
                    CIFNumberFrom = ACCHP.Account_Currency_From.CIFNumber,
                    CIFNumberTo = ACCHP.Account_Currency_To.CIFNumber,
                    Trans_Index = keyTrans.ToString(),
                    RefOfficeCode = kodeoffice
                };
                m_ACCTransRepository.Create(acc1);



                // The CIF numbers here run from ACCHP's To side to its From side, which is the
                // reverse of acc1 just above.
                Account_Transaction acc3 = new Account_Transaction
                {
                    AccTrans_No = No.AccTrans_No,
                    MS_Account = ACCBN.Account_Currency_From,
                    RefTrans_Code = trxcode,
                    Mutation_Account = ACCBN.Mutation_Account_To,
                    Description = strDescription,
                    Status = 1,
                    OfficeCode = kodeoffice,
                    Trans_TypeCode = "056",
                    MS_AccountTo_Id = ACCBN.Account_Currency_To.Id,
                    CIFNumberFrom = ACCHP.Account_Currency_To.CIFNumber,
                    CIFNumberTo = ACCHP.Account_Currency_From.CIFNumber,
                    Trans_Index = keyTrans.ToString(),
                    RefOfficeCode = kodeoffice
                };
                m_ACCTransRepository.Create(acc3);
            }
            
            // The two "002" checks on ACCBN do not depend on the ACCHP branches above. For
            // example, with ACCHP codes "001" to "003" and an ACCBN To code of "002", three rows
            // are written: acc1, acc3 and acc2.
            if (ACCBN.Account_Currency_To.Cif_Reg.CounterPart.CounterPart_Type.CounterPartType_Code == "002"
                )
            {
                //OFFICE TO RECEIVABLES
                Account_Transaction acc2 = new Account_Transaction
                {
                    AccTrans_No = No.AccTrans_No,
                    MS_Account = ACCBN.Account_Currency_To,
                    RefTrans_Code = trxcode,
                    Mutation_Account = ACCBN.Mutation_Account_To,
                    Description = strDescription,
                    Status = 4,
                    OfficeCode = kodeoffice,
                    Trans_TypeCode = "056",
                    MS_AccountTo_Id = ACCBN.Account_Currency_From.Id,
                    CIFNumberFrom = ACCHP.Account_Currency_To.CIFNumber,
                    CIFNumberTo = ACCBN.Account_Currency_From.CIFNumber,
                    Trans_Index = keyTrans.ToString(),
                    RefOfficeCode = kodeoffice
                };
                m_ACCTransRepository.Create(acc2);
            }

            // If both ACCBN accounts carry "002", both receivable rows are added, each with Status
            // 4 and type "056".
            if (ACCBN.Account_Currency_From.Cif_Reg.CounterPart.CounterPart_Type.CounterPartType_Code == "002")
            {
                //OFFICE TO RECEIVABLES
                Account_Transaction acc2x = new Account_Transaction
                {
                    AccTrans_No = No.AccTrans_No,
                    MS_Account = ACCBN.Account_Currency_From,
                    RefTrans_Code = trxcode,
                    Mutation_Account = ACCBN.Mutation_Account_From,
                    Description = strDescription,
                    Status = 4,
                    OfficeCode = kodeoffice,
                    Trans_TypeCode = "056",
                    MS_AccountTo_Id = ACCBN.Account_Currency_To.Id,
                    CIFNumberFrom = ACCBN.Account_Currency_From.CIFNumber,
                    CIFNumberTo = ACCHP.Account_Currency_To.CIFNumber,
                    Trans_Index = keyTrans.ToString(),
                    RefOfficeCode = kodeoffice
                };
                m_ACCTransRepository.Create(acc2x);
            }

            



            // The booking number was reserved before any condition was checked, so it exists even
            // when this commit writes nothing.
            uow.Commit();

        }

        /// <summary>
        /// Posts type "056" rows chosen by the counterpart codes of ACCHP's From and To accounts.
        /// One From-side row is picked first, then To-side rows are added whose sign can depend on
        /// code "004". All rows share one booking number and one Trans_Index.
        /// </summary>
        public void Transfer_Balancing_Adjust(Pairing_Master_Account ACCBN, Pairing_Master_Account ACCHP, string agentname, string trxcode, string kodeoffice, string cabang = "")
        {
            Guid key = Guid.NewGuid();
            Book_AccTrans_No No = m_BookAccTransService.CreateNewBookTransNo(trxcode, key);
            IUnitOfWork uow = m_unitOfWorkFactory.Create();
            string strDescription = "";

            Guid keyTrans = Guid.NewGuid();
            // A non-empty cabang replaces the registration name in the description. A null cabang
            // also counts as non-empty, because null != "" is true, and then an empty name is
            // concatenated.
            strDescription = "Transfer from  " + ACCHP.Account_Currency_From.Cif_Reg.Name + " to " + agentname;

            if (cabang != "")
                strDescription = "Transfer from  " + cabang + " to " + agentname; 


            // From code "003" or "006" books the ACCBN From account. Only otherwise can code "004"
            // book the ACCHP From account. Any other From code gives no From-side row from this
            // if/else.
            if (ACCHP.Account_Currency_From.Cif_Reg.CounterPart.CounterPart_Type.CounterPartType_Code == "003" || ACCHP.Account_Currency_From.Cif_Reg.CounterPart.CounterPart_Type.CounterPartType_Code == "006") //Balancing
            {
                Account_Transaction accc = new Account_Transaction
                {
                    AccTrans_No = No.AccTrans_No,
                    MS_Account = ACCBN.Account_Currency_From,
                    RefTrans_Code = trxcode,
                    Mutation_Account = ACCBN.Mutation_Account_From,
                    Description = strDescription,
                    OfficeCode = kodeoffice,
                    Trans_TypeCode = "056",
                    MS_AccountTo_Id = ACCBN.Account_Currency_To.Id,
                    CIFNumberFrom = ACCBN.Account_Currency_From.CIFNumber,
                    CIFNumberTo = ACCHP.Account_Currency_To.CIFNumber,
                    Trans_Index = keyTrans.ToString(),
                    RefOfficeCode = kodeoffice
                };
                m_ACCTransRepository.Create(accc);
            }
            else
            {
                // This row carries the unnegated ACCHP From mutation and names the ACCHP To
                // account as the counterparty.
                if (ACCHP.Account_Currency_From.Cif_Reg.CounterPart.CounterPart_Type.CounterPartType_Code == "004")  //Cabang
                {
                    Account_Transaction acc2 = new Account_Transaction
                    {
                        AccTrans_No = No.AccTrans_No,
                        MS_Account = ACCHP.Account_Currency_From,
                        RefTrans_Code = trxcode,
                        Mutation_Account = ACCHP.Mutation_Account_From,
                        Description = strDescription,
                        OfficeCode = kodeoffice,
                        Trans_TypeCode = "056",
                        MS_AccountTo_Id = ACCHP.Account_Currency_To.Id,
                        CIFNumberFrom = ACCHP.Account_Currency_From.CIFNumber,
                        CIFNumberTo = ACCHP.Account_Currency_To.CIFNumber,
                        Trans_Index = keyTrans.ToString(),
                        RefOfficeCode = kodeoffice
                    };
                    m_ACCTransRepository.Create(acc2);

                }

            }


         

            // The To-side checks for "004", "006" and "003" exclude each other, so at most one
            // To-side row is written. A To code outside these three gives none.
            if (ACCHP.Account_Currency_To.Cif_Reg.CounterPart.CounterPart_Type.CounterPartType_Code == "004")  //Cabang
            {
                Account_Transaction acc1 = new Account_Transaction
                {
                    AccTrans_No = No.AccTrans_No,
                    MS_Account = ACCHP.Account_Currency_To,
                    RefTrans_Code = trxcode,
                    Mutation_Account =  ACCHP.Account_Currency_To.Cif_Reg.CounterPart.CounterPart_Type.CounterPartType_Code == "003"? -ACCHP.Mutation_Account_To : ACCHP.Mutation_Account_To,     //Ganti Minus
                    Description = strDescription,
                    OfficeCode = kodeoffice,
                    Trans_TypeCode = "056",
                    MS_AccountTo_Id = ACCHP.Account_Currency_From.Id,
                    CIFNumberFrom = ACCHP.Account_Currency_To.CIFNumber,
                    CIFNumberTo = ACCHP.Account_Currency_From.CIFNumber,
                    Trans_Index = keyTrans.ToString(),
                    RefOfficeCode = kodeoffice
                };
                m_ACCTransRepository.Create(acc1);


            }
            // With the To code fixed at "006" inside this block, the sign depends only on the From
            // code. For example, with From "004" and a To mutation of 250, the posted amount is
            // -250, next to the unnegated From row from the "004" branch above.
            if (ACCHP.Account_Currency_To.Cif_Reg.CounterPart.CounterPart_Type.CounterPartType_Code == "006")  //Cash
            {
                Account_Transaction acc3 = new Account_Transaction
                {
                    AccTrans_No = No.AccTrans_No,
                    MS_Account = ACCHP.Account_Currency_To,
                    RefTrans_Code = trxcode,
                    Mutation_Account = (ACCHP.Account_Currency_To.Cif_Reg.CounterPart.CounterPart_Type.CounterPartType_Code == "004" || ACCHP.Account_Currency_From.Cif_Reg.CounterPart.CounterPart_Type.CounterPartType_Code == "004")  ? -ACCHP.Mutation_Account_To : ACCHP.Mutation_Account_To,     //Ganti Minus
                    Description = strDescription,
                    OfficeCode = kodeoffice,
                    Trans_TypeCode = "056",
                    MS_AccountTo_Id = ACCHP.Account_Currency_From.Id,
                    CIFNumberFrom = ACCHP.Account_Currency_To.CIFNumber,
                    CIFNumberTo = ACCHP.Account_Currency_From.CIFNumber,
                    Trans_Index = keyTrans.ToString(),
                    RefOfficeCode = kodeoffice
                };
                m_ACCTransRepository.Create(acc3);
            }

            // The sign works as in the "006" block. For example, with From "003" and To "003", the
            // accc row is written and this row carries the unnegated To mutation.
            if (ACCHP.Account_Currency_To.Cif_Reg.CounterPart.CounterPart_Type.CounterPartType_Code == "003")  //Balancing
            {
                Account_Transaction acc4 = new Account_Transaction
                {
                    AccTrans_No = No.AccTrans_No,
                    MS_Account = ACCHP.Account_Currency_To,
                    RefTrans_Code = trxcode,
                    Mutation_Account = (ACCHP.Account_Currency_To.Cif_Reg.CounterPart.CounterPart_Type.CounterPartType_Code == "004" || ACCHP.Account_Currency_From.Cif_Reg.CounterPart.CounterPart_Type.CounterPartType_Code == "004") ? -ACCHP.Mutation_Account_To : ACCHP.Mutation_Account_To,     //Ganti Minus
                    Description = strDescription,
                    OfficeCode = kodeoffice,
                    Trans_TypeCode = "056",
                    MS_AccountTo_Id = ACCHP.Account_Currency_From.Id,
                    CIFNumberFrom = ACCHP.Account_Currency_To.CIFNumber,
                    CIFNumberTo = ACCHP.Account_Currency_From.CIFNumber,
                    Trans_Index = keyTrans.ToString(),
                    RefOfficeCode = kodeoffice
                };
                m_ACCTransRepository.Create(acc4);
            }

            // A From code of "001" adds a row on the ACCHP From account with Status 4. Its From
            // mutation is negated when the To code is "004". For example, with To "004" and a From
            // mutation of 100, the posted amount is -100.
            if (ACCHP.Account_Currency_From.Cif_Reg.CounterPart.CounterPart_Type.CounterPartType_Code == "001")  //Office
            {
                Account_Transaction ac1 = new Account_Transaction
                {
                    AccTrans_No = No.AccTrans_No,
                    MS_Account = ACCHP.Account_Currency_From,
                    RefTrans_Code = trxcode,
                    Mutation_Account = ACCHP.Account_Currency_To.Cif_Reg.CounterPart.CounterPart_Type.CounterPartType_Code == "004" ? -ACCHP.Mutation_Account_From : ACCHP.Mutation_Account_From,
                    Description = strDescription,
                    Status=4,
                    OfficeCode = kodeoffice,
                    Trans_TypeCode = "056",
                    MS_AccountTo_Id = ACCHP.Account_Currency_From.Id,
                    CIFNumberFrom = ACCHP.Account_Currency_To.CIFNumber,
                    CIFNumberTo = ACCHP.Account_Currency_From.CIFNumber,
                    Trans_Index = keyTrans.ToString(),
                    RefOfficeCode = kodeoffice
                };
                m_ACCTransRepository.Create(ac1);
            }


            // The booking number and unit of work exist before any branch runs, so a code
            // combination that matches nothing still commits, with no rows added.
            uow.Commit();

        }
    }
}
