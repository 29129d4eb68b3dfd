/*
 * Posts account transaction records for office adjustments, petty cash, bank-note loan requests
 * and office bank-note buys and sells. Every public method follows the same order. It asks
 * m_BookAccTransService for a new booking number keyed by a fresh Guid and the transaction code,
 * then opens a unit of work from m_unitOfWorkFactory. It then builds Account_Transaction records
 * that all carry that booking number, passes them to m_ACCTransRepository.Create, and commits.
 * Descriptions come from format strings in Common_Acc_Trans. Only Trans_ReqLoanBankNotes also
 * changes stored balances, through m_MasterAccRepository and m_SubAccTypeRepository, before its
 * single commit.
 */
using System;
using System.Collections.Generic;
using Dalrilin.BLL;
using Dalrilin.CommBus.ACCMT.BLL.Interface;
using Dalrilin.CommBus.ACCMT.DAL.Interface;
using Dalrilin.CommBus.ACCMT.DomainModel;
using Dalrilin.DAL.Interface.UnitOfWork;

namespace Dalrilin.CommBus.ACCMT.BLL
{
    public partial class AccountTransactionService : PagingService, IAccountTransService
    {
        #region Public Methods
        /// <summary>
        /// Records a single bank-note adjustment line on Adjust_MS_Acc with the amount stored as
        /// given, status fixed at 1 and transaction type 013. Unlike the office overloads, it sets
        /// no sub-account id and has no status branching.
        /// </summary>
        public void Trans_AdjusmentBankNotes(Master_Account Adjust_MS_Acc, decimal Adjust_Amount, string currcode, string ofcname,
                                            string refTransCode, long userid, string kodeOffice)
        {
            #region subs

            //Insert Transaksi Book Reference
            Guid _refno = Guid.NewGuid();
            // The booking number is requested before the unit of work is created, and its
            // AccTrans_No is stamped on the record built below.
            Book_AccTrans_No _trans = m_BookAccTransService.CreateNewBookTransNo(refTransCode, _refno);

            //create unit of work pattern
            IUnitOfWork _uow = m_unitOfWorkFactory.Create();

            // The office name fills the first placeholder and the currency code fills the second.
            // The account type is not part of this description, unlike the office adjustment text.
            string description = string.Format(Common_Acc_Trans.OfficeBN_Adjustment_Desc, ofcname, currcode);

            //Create Kwitansi Transaksi
            Guid _kwitansi_no = Guid.NewGuid();
            //kode trans yg di jurnalkan = 013
            Account_Transaction _ADj_Transaction = new Account_Transaction
            {
                AccTrans_No = _trans.AccTrans_No,
                MS_Account = Adjust_MS_Acc,
                RefTrans_Code = refTransCode,
                Mutation_Account = Adjust_Amount,
                Description = description,
                Status = 1,
                OfficeCode = kodeOffice,
                Trans_TypeCode = "013"
            };

            // There is no try block here, so an exception from Create propagates before Commit is
            // reached.
            m_ACCTransRepository.Create(_ADj_Transaction);

            _uow.Commit();
            #endregion
        }

        /// <summary>
        /// Records one office adjustment line with the amount stored as given and type 013. The
        /// sub-account decides two fields. Without one, SubAccType_Id is 0 and status is 1 only
        /// when AcctypeCode is "001". With one, SubAccType_Id is SubAcc.Id and status is always 0.
        /// </summary>
        public void Trans_AdjusmentOffice(Master_Account Adjust_MS_Acc, decimal Adjust_Amount, string currcode, string ofcname,
                                          string refTransCode, long userid, string AcctypeCode, string AccTypeName, SubAccount_Type SubAcc, string kodeOffice)
        {
            #region subs

            //Insert Transaksi Book Reference
            Guid _refno = Guid.NewGuid();
            // Same ordering as the other methods: booking number first, unit of work second.
            Book_AccTrans_No _trans = m_BookAccTransService.CreateNewBookTransNo(refTransCode, _refno);

            //create unit of work pattern
            IUnitOfWork _uow = m_unitOfWorkFactory.Create();

            // Account type name, office name and currency code fill the format in that order. When
            // a sub-account is given, its name is appended to the type name, so "Cash" and "Vault"
            // give "Cash - Vault".
            string description = string.Format(Common_Acc_Trans.Office_Adjustment_Desc, AccTypeName, ofcname, currcode);
            if (SubAcc != null)
            {
                description = string.Format(Common_Acc_Trans.Office_Adjustment_Desc, AccTypeName + " - " + SubAcc.Name, ofcname, currcode);
            }


            //Create Kwitansi Transaksi
            if (SubAcc == null)
            {
                // AcctypeCode "001" gives status 1; any other code, such as "002", gives 0.
                Account_Transaction _ADj_Transaction = new Account_Transaction
                {
                    AccTrans_No = _trans.AccTrans_No,
                    MS_Account = Adjust_MS_Acc,
                    RefTrans_Code = refTransCode,
                    Mutation_Account = Adjust_Amount,
                    Description = description,
                    Status = AcctypeCode == "001" ? 1 : 0,
                    OfficeCode = kodeOffice,
                    Trans_TypeCode = "013",
                    SubAccType_Id = 0
                };
                m_ACCTransRepository.Create(_ADj_Transaction);
            }
            else
            {
                // Status stays 0 in this branch whatever AcctypeCode is.
                Account_Transaction _ADj_Transaction = new Account_Transaction
                {
                    AccTrans_No = _trans.AccTrans_No,
                    MS_Account = Adjust_MS_Acc,
                    RefTrans_Code = refTransCode,
                    Mutation_Account = Adjust_Amount,
                    Description = description,
                    Status = 0,
                    OfficeCode = kodeOffice,
                    Trans_TypeCode = "013",
                    SubAccType_Id = SubAcc.Id
                };
                m_ACCTransRepository.Create(_ADj_Transaction);
            }

            // One commit covers whichever of the two branches created the record.
            _uow.Commit();
            #endregion
        }

        /// <summary>
        /// Records one petty-cash line laid out like the office adjustment, but with the petty-cash
        /// description, a sign rule on the amount, and RefOfficeCode taken from refOffice (empty
        /// string when omitted). For AcctypeCode "003" the amount is negated, so 75 becomes -75;
        /// other codes keep it as given. Status and SubAccType_Id follow the same sub-account rule
        /// as Trans_AdjusmentOffice. Exceptions not derived from SystemException bypass the catch
        /// and its rollback.
        /// </summary>
        public void Trans_PettyCash(Master_Account Adjust_MS_Acc, decimal Adjust_Amount, string currcode, string ofcname, string refTransCode, long userid, string AcctypeCode, string AccTypeName, SubAccount_Type SubAcc, string kodeOffice, string refOffice = "")
        {
            #region subs

            //Insert Transaksi Book Reference
            Guid _refno = Guid.NewGuid();
            // The booking number is taken before the try block, so it already exists if anything
            // below fails.
            Book_AccTrans_No _trans = m_BookAccTransService.CreateNewBookTransNo(refTransCode, _refno);

            //create unit of work pattern
            IUnitOfWork _uow = m_unitOfWorkFactory.Create();

            // Same placeholder order as the adjustment description; only the format string
            // differs.
            string description = string.Format(Common_Acc_Trans.Office_PettyCash_Desc, AccTypeName, ofcname, currcode);
            if (SubAcc != null)
            {
                description = string.Format(Common_Acc_Trans.Office_PettyCash_Desc, AccTypeName + " - " + SubAcc.Name, ofcname, currcode);
            }
            // A SystemException thrown while creating or committing is rolled back here and passed
            // on to the caller. The booking number obtained above is not undone.
            try
            {

                //Create Kwitansi Transaksi
                if (SubAcc == null)
                {
                    // The negation is repeated in both branches, so the sign rule does not depend
                    // on whether a sub-account is given.
                    Account_Transaction _ADj_Transaction = new Account_Transaction
                    {
                        AccTrans_No = _trans.AccTrans_No,
                        MS_Account = Adjust_MS_Acc,
                        RefTrans_Code = refTransCode,
                        Mutation_Account = AcctypeCode == "003" ? Adjust_Amount * (-1) : Adjust_Amount,
                        Description = description,
                        Status = AcctypeCode == "001" ? 1 : 0,
                        OfficeCode = kodeOffice,
                        Trans_TypeCode = "013",
                        SubAccType_Id = 0,
                        RefOfficeCode = refOffice
                    };
                    m_ACCTransRepository.Create(_ADj_Transaction);
                }
                else
                {
                    Account_Transaction _ADj_Transaction = new Account_Transaction
                    {
                        AccTrans_No = _trans.AccTrans_No,
                        MS_Account = Adjust_MS_Acc,
                        RefTrans_Code = refTransCode,
                        Mutation_Account = AcctypeCode == "003" ? Adjust_Amount * (-1) : Adjust_Amount,
                        Description = description,
                        Status = 0,
                        OfficeCode = kodeOffice,
                        Trans_TypeCode = "013",
                        SubAccType_Id = SubAcc.Id,
                        RefOfficeCode = refOffice
                    };
                    m_ACCTransRepository.Create(_ADj_Transaction);
                }
                // Commit is inside the try, so a failure while committing also reaches the
                // rollback.
                _uow.Commit();
            }
            catch (SystemException se)
            {

                _uow.Rollback();
                // A bare throw rethrows the caught exception with its original stack trace.
                throw;
            }
            #endregion
        }

        /// <summary>
        /// Overload of the office adjustment that also stamps the record's DtmCrt with
        /// TglAdjustment. It uses two units of work in sequence. The first commits the created
        /// record; then a second one is opened and commits an Update of the same object, so the
        /// record is written twice. Status, SubAccType_Id and description follow the same rules as
        /// the overload without a date.
        /// </summary>
        public void Trans_AdjusmentOffice(Master_Account Adjust_MS_Acc, decimal Adjust_Amount, string currcode, string ofcname,
                                         string refTransCode, DateTime TglAdjustment, long userid, string AcctypeCode, string AccTypeName, SubAccount_Type SubAcc, string kodeOffice)
        {
            #region subs

            //Insert Transaksi Book Reference
            Guid _refno = Guid.NewGuid();
            // The booking number is again requested first, before any description or unit of work.
            Book_AccTrans_No _trans = m_BookAccTransService.CreateNewBookTransNo(refTransCode, _refno);

            // Same description rule as the other office adjustment overload, including the " - "
            // join with the sub-account name.
            string description = string.Format(Common_Acc_Trans.Office_Adjustment_Desc, AccTypeName, ofcname, currcode);
            if (SubAcc != null)
            {
                description = string.Format(Common_Acc_Trans.Office_Adjustment_Desc, AccTypeName + " - " + SubAcc.Name, ofcname, currcode);
            }


            //Create Kwitansi Transaksi
            Account_Transaction _ADj_Transaction = new Account_Transaction();
            //create unit of work pattern
            IUnitOfWork _uow = m_unitOfWorkFactory.Create();
            // The record is declared before the branch so that the one instance can be created,
            // committed and then updated.
            if (SubAcc == null)
            {
                _ADj_Transaction = new Account_Transaction
                {
                    AccTrans_No = _trans.AccTrans_No,
                    MS_Account = Adjust_MS_Acc,
                    RefTrans_Code = refTransCode,
                    Mutation_Account = Adjust_Amount,
                    Description = description,
                    SubAccType_Id = 0,
                    Status = AcctypeCode == "001" ? 1 : 0,
                    OfficeCode = kodeOffice,
                    Trans_TypeCode = "013",
                    DtmCrt = TglAdjustment
                };
            }
            else
            {
                _ADj_Transaction = new Account_Transaction
                {
                    AccTrans_No = _trans.AccTrans_No,
                    MS_Account = Adjust_MS_Acc,
                    RefTrans_Code = refTransCode,
                    Mutation_Account = Adjust_Amount,
                    Description = description,
                    SubAccType_Id = SubAcc.Id,
                    Status = 0,
                    OfficeCode = kodeOffice,
                    Trans_TypeCode = "013",
                    DtmCrt = TglAdjustment
                };
            }

            // Create is called once after the branch, on whichever instance was built.
            m_ACCTransRepository.Create(_ADj_Transaction);

            _uow.Commit();

            // DtmCrt is assigned again on the same object after the first commit, so the Update
            // below carries TglAdjustment.
            _ADj_Transaction.DtmCrt = (DateTime)TglAdjustment;
            // A new unit of work replaces the committed one, and it is this one that commits the
            // Update below.
            _uow = m_unitOfWorkFactory.Create();
            //untuk grid sort by date created, dtmcrt diupdate
            m_ACCTransRepository.Update(_ADj_Transaction);

            _uow.Commit();
            #endregion
        }

        /// <summary>
        /// Untuk transaksi order beli/jual bank notes office
        /// </summary>
        /// <param name="BankNotesMsAcc"></param>
        /// <param name="HutangPiutangMsAcc"></param>
        /// <param name="_transcode"></param>
        /// <param name="has_sent"></param>
        public void Trans_ReqLoanBankNotes(Pairing_Master_Account BankNotesMsAcc, Pairing_Master_Account HutangPiutangMsAcc, string _transcode,
                                          bool has_sent, bool isCustomer, string kodeOffice, bool hasho, int ArahPeminjaman)
        {

            #region subs

            //Insert Transaksi Book Reference
            Guid _refno = Guid.NewGuid();
            // One booking number covers every record of this request: the bank-note pair and, for
            // customers, the loan pair as well.
            Book_AccTrans_No _trans = m_BookAccTransService.CreateNewBookTransNo(_transcode, _refno);

            //create unit of work pattern
            IUnitOfWork _uow = m_unitOfWorkFactory.Create();
            // Both description texts take the destination account's currency code, then the
            // Cif_Reg names of the From and To accounts in that order. Only the format string
            // differs between customer and office requests.
            string _desc = "";
            // if transaksi order beli/ jual bank notes office
            if (isCustomer)
            {
                _desc = string.Format(Common_Acc_Trans.OfficeBNLoanCustomer_Desc, BankNotesMsAcc.Account_Currency_To.Currency_Code,
                                       BankNotesMsAcc.Account_Currency_From.Cif_Reg.Name, BankNotesMsAcc.Account_Currency_To.Cif_Reg.Name);
            }
            else
            {
                _desc = string.Format(Common_Acc_Trans.OfficeBNLoan_Desc, BankNotesMsAcc.Account_Currency_To.Currency_Code,
                                       BankNotesMsAcc.Account_Currency_From.Cif_Reg.Name, BankNotesMsAcc.Account_Currency_To.Cif_Reg.Name);
            }
            // This Guid is shared as Trans_Index by the bank-note debit and credit records,
            // linking them as one receipt. The loan records below use _refno instead.
            Guid _kwitansi_no = Guid.NewGuid();

            //create Account_Trans Debit Bank Notes
            Account_Transaction _AccountTran_BankNotes_dbt = new Account_Transaction()
            {
                AccTrans_No = _trans.AccTrans_No,
                MS_Account = BankNotesMsAcc.Account_Currency_From,
                RefTrans_Code = _transcode,
                Mutation_Account = BankNotesMsAcc.Mutation_Account_From,

                Description = _desc,
                MS_AccountTo_Id = BankNotesMsAcc.Account_Currency_To.Id,
                CIFNumberFrom = BankNotesMsAcc.Account_Currency_From.CIFNumber,
                CIFNumberTo = BankNotesMsAcc.Account_Currency_To.CIFNumber,
                Trans_Index = _kwitansi_no.ToString()
            };
            //Menentukan Status transaksi valid / tidak
            //bila tidak, maka Status = 2
            if (has_sent)
            {
                // Status depends only on has_sent. A sent request gives 1 on the debit and 4 on
                // the credit; an unsent one gives 2 on the debit and 3 on the credit. isCustomer
                // changes neither.
                if (isCustomer)
                {
                    //Layout trans debit ke bank notes customer
                    _AccountTran_BankNotes_dbt.Status = 1;
                }
                else
                {
                    //Layout trans credit ke bank notes office
                    _AccountTran_BankNotes_dbt.Status = 1;
                }

            }
            else
            {
                if (isCustomer)
                {
                    //Layout trans credit ke bank notes customer
                    _AccountTran_BankNotes_dbt.Status = 2;
                }
                else
                {
                    _AccountTran_BankNotes_dbt.Status = 2;
                }

            }
            // The office code is set after construction because the initializer leaves it out; the
            // credit record below gets the same value.
            _AccountTran_BankNotes_dbt.OfficeCode = kodeOffice;

            if (isCustomer)
            {
                // Customer requests are typed 018 when hasho is true and 017 otherwise; office
                // requests are always 004. The same rule is repeated for the credit and the loan
                // records, so all records of one request share a type.
                _AccountTran_BankNotes_dbt.Trans_TypeCode = hasho ? "018" : "017";
            }
            else
            {
                _AccountTran_BankNotes_dbt.Trans_TypeCode = "004";
            }

            // The debit is created before its credit. Each record names the other side's account
            // id and lists the CIF numbers in reverse order.
            m_ACCTransRepository.Create(_AccountTran_BankNotes_dbt);

            //create Account_Trans Credit Bank Notes
            Account_Transaction _AccountTran_BankNotes_Crd = new Account_Transaction()
            {
                AccTrans_No = _trans.AccTrans_No,
                MS_Account = BankNotesMsAcc.Account_Currency_To,
                RefTrans_Code = _transcode,
                Mutation_Account = BankNotesMsAcc.Mutation_Account_To,
                Description = _desc,
                Status = 4,
                MS_AccountTo_Id = BankNotesMsAcc.Account_Currency_From.Id,
                CIFNumberFrom = BankNotesMsAcc.Account_Currency_To.CIFNumber,
                CIFNumberTo = BankNotesMsAcc.Account_Currency_From.CIFNumber,
                Trans_Index = _kwitansi_no.ToString()
            };

            // The status 4 from the initializer is overwritten here, so the final value follows
            // the has_sent rule used for the debit.
            if (has_sent)
            {
                if (isCustomer)
                {
                    //Layout trans debit ke bank notes customer
                    _AccountTran_BankNotes_Crd.Status = 4;
                }
                else
                {
                    //Layout trans credit ke bank notes office
                    _AccountTran_BankNotes_Crd.Status = 4;
                }

            }
            else
            {
                if (isCustomer)
                {
                    //Layout trans credit ke bank notes customer
                    _AccountTran_BankNotes_Crd.Status = 3;
                }
                else
                {
                    _AccountTran_BankNotes_Crd.Status = 3;
                }

            }
            _AccountTran_BankNotes_Crd.OfficeCode = kodeOffice;
            if (isCustomer)
            {
                _AccountTran_BankNotes_Crd.Trans_TypeCode = hasho ? "018" : "017";
            }
            else
            {
                _AccountTran_BankNotes_Crd.Trans_TypeCode = "004";
            }

            // After this, an office request has created its two records; only customer requests
            // add the loan pair.
            m_ACCTransRepository.Create(_AccountTran_BankNotes_Crd);

            //Transaksi hutang piutang hanya untuk customer
            if (isCustomer)
            {
                // The description is rebuilt from the loan pairing's accounts with the customer
                // format. HutangPiutangMsAcc is read only inside this branch.
                _desc = string.Format(Common_Acc_Trans.OfficeBNLoanCustomer_Desc, HutangPiutangMsAcc.Account_Currency_To.Currency_Code,
                                       HutangPiutangMsAcc.Account_Currency_From.Cif_Reg.Name, HutangPiutangMsAcc.Account_Currency_To.Cif_Reg.Name);

                //create Account_Trans Debit Pinjeman
                Account_Transaction _AccountTran_Loan_dbt = new Account_Transaction()
                {
                    AccTrans_No = _trans.AccTrans_No,
                    MS_Account = HutangPiutangMsAcc.Account_Currency_From,
                    RefTrans_Code = _transcode,
                    Mutation_Account = HutangPiutangMsAcc.Mutation_Account_From,
                    Description = _desc,
                    OfficeCode = kodeOffice,
                    MS_AccountTo_Id = HutangPiutangMsAcc.Account_Currency_To.Id,
                    CIFNumberFrom = HutangPiutangMsAcc.Account_Currency_From.CIFNumber,
                    CIFNumberTo = HutangPiutangMsAcc.Account_Currency_To.CIFNumber,
                    Trans_Index = _refno.ToString()
                };
                // Trans_Index on both loan records is _refno, the Guid passed when the booking
                // number was created, rather than the bank-note receipt Guid.
                _AccountTran_Loan_dbt.Trans_TypeCode = hasho ? "018" : "017";
                m_ACCTransRepository.Create(_AccountTran_Loan_dbt);

                //create Account_Trans Credit Pinjeman
                Account_Transaction _AccountTran_Loan_crd = new Account_Transaction()
                {
                    AccTrans_No = _trans.AccTrans_No,
                    MS_Account = HutangPiutangMsAcc.Account_Currency_To,
                    RefTrans_Code = _transcode,
                    Mutation_Account = HutangPiutangMsAcc.Mutation_Account_To,
                    Description = _desc,
                    OfficeCode = kodeOffice,
                    MS_AccountTo_Id = HutangPiutangMsAcc.Account_Currency_From.Id,
                    CIFNumberFrom = HutangPiutangMsAcc.Account_Currency_To.CIFNumber,
                    CIFNumberTo = HutangPiutangMsAcc.Account_Currency_From.CIFNumber,
                    Trans_Index = _refno.ToString()
                };
                _AccountTran_Loan_crd.Trans_TypeCode = hasho ? "018" : "017";
                m_ACCTransRepository.Create(_AccountTran_Loan_crd);
            }

            //proses balance di master acc - Bank Notes
            if (isCustomer)
            {
                //Dikurang Total Mutasi nya
                BankNotesMsAcc.Account_Currency_From.System_Balance =
                 (BankNotesMsAcc.Account_Currency_From.System_Balance - BankNotesMsAcc.Mutation_Account_To);

                //update Balance ke Rekening              
                m_MasterAccRepository.Update(BankNotesMsAcc.Account_Currency_From);
            }
            else
            {
                //Dikurang Total Mutasi nya
                BankNotesMsAcc.Account_Currency_To.System_Balance =
                    (BankNotesMsAcc.Account_Currency_To.System_Balance - BankNotesMsAcc.Mutation_Account_From);

                //update Balance ke Rekening              
                m_MasterAccRepository.Update(BankNotesMsAcc.Account_Currency_To);
            }

            // Before this point the outgoing side has already been reduced. For a customer, the
            // From account loses Mutation_Account_To; for an office, the To account loses
            // Mutation_Account_From. Only a sent request increases the other side by the same
            // field. Example: a customer with Mutation_Account_To 100, From balance 500 and To
            // balance 200 ends at 400 and 300, while an unsent one leaves the To side at 200.
            if (has_sent)
            {


                //Bank Notes Customer
                if (isCustomer)
                {
                    //Ditambah Total Mutasi nya
                    BankNotesMsAcc.Account_Currency_To.System_Balance = (BankNotesMsAcc.Account_Currency_To.System_Balance + BankNotesMsAcc.Mutation_Account_To);

                    //update Balance ke Rekening              
                    m_MasterAccRepository.Update(BankNotesMsAcc.Account_Currency_To);

                }
                else//bn office
                {
                    //Ditambah Total Mutasi nya
                    BankNotesMsAcc.Account_Currency_From.System_Balance = (BankNotesMsAcc.Account_Currency_From.System_Balance + BankNotesMsAcc.Mutation_Account_From);

                    //update Balance ke Rekening              
                    m_MasterAccRepository.Update(BankNotesMsAcc.Account_Currency_From);

                }

            }

            //proses balance di sub account
            if (isCustomer)
            {
                // The system sub-account of the same master account is reduced by the same field
                // as its System_Balance above, so the master and sub-account balances move
                // together.
                SubAccount_Type SubAcc_BankNotes = m_SubAccTypeRepository.GetSystemSubAccType(BankNotesMsAcc.Account_Currency_From.Id);
                SubAcc_BankNotes.Balance = SubAcc_BankNotes.Balance - BankNotesMsAcc.Mutation_Account_To;
                m_SubAccTypeRepository.Update(SubAcc_BankNotes);
            }
            else
            {
                // Office case: the To account's system sub-account loses Mutation_Account_From,
                // matching the master-account step.
                SubAccount_Type SubAcc_BankNotes = m_SubAccTypeRepository.GetSystemSubAccType(BankNotesMsAcc.Account_Currency_To.Id);
                SubAcc_BankNotes.Balance = SubAcc_BankNotes.Balance - BankNotesMsAcc.Mutation_Account_From;
                m_SubAccTypeRepository.Update(SubAcc_BankNotes);
            }

            //proses balance di sub account
            if (has_sent)
            {
                //Bank Notes Customer
                if (isCustomer)
                {
                    // Mirrors the has_sent balance increase above on the receiving account's
                    // system sub-account, using the same mutation field.
                    SubAccount_Type SubAcc_BankNotes = m_SubAccTypeRepository.GetSystemSubAccType(BankNotesMsAcc.Account_Currency_To.Id);
                    SubAcc_BankNotes.Balance = (SubAcc_BankNotes.Balance + BankNotesMsAcc.Mutation_Account_To);
                    m_SubAccTypeRepository.Update(SubAcc_BankNotes);

                }
                else
                {
                    // Office case: the From account's system sub-account gains
                    // Mutation_Account_From.
                    SubAccount_Type SubAcc_BankNotes = m_SubAccTypeRepository.GetSystemSubAccType(BankNotesMsAcc.Account_Currency_From.Id);
                    SubAcc_BankNotes.Balance = (SubAcc_BankNotes.Balance + BankNotesMsAcc.Mutation_Account_From);
                    m_SubAccTypeRepository.Update(SubAcc_BankNotes);
                }

            }

            // One commit covers the four records (customer) or two records (office) and every
            // balance update. No step in this method is committed on its own.
            _uow.Commit();
            #endregion
        }

        /// <summary>
        /// Records a loan request between two master accounts without touching any balance. It
        /// posts a debit of Loan_Amount on HPMsAcc_From and a credit of its negation on HPMsAcc_To,
        /// so 250 gives +250 and -250. Both records share one receipt Guid and the type rule of
        /// Trans_ReqLoanBankNotes: 017 or 018 for customers depending on hasHO, and 004 for
        /// offices.
        /// </summary>
        public void Trans_ReqLoanBankNotes_NoSentRecv(Master_Account HPMsAcc_From, Master_Account HPMsAcc_To, decimal Loan_Amount,
                                                      string currcode, string ofcname_from, string ofcname_to, string _transcode, bool isCustomer, string kodeOffice, bool hasHO)
        {

            #region subs

            //Insert Transaksi Book Reference
            Guid _refno = Guid.NewGuid();
            Book_AccTrans_No _trans = m_BookAccTransService.CreateNewBookTransNo(_transcode, _refno);

            //create unit of work pattern
            IUnitOfWork _uow = m_unitOfWorkFactory.Create();

            // For a customer, the office names are passed destination first, then source; the
            // office-to-office text passes them source first.
            string _desc = "";
            // if transaksi order beli/ jual bank notes office
            if (isCustomer)
            {
                //Customer-Office
                _desc = string.Format(Common_Acc_Trans.OfficeBNLoanCustomer_Desc, currcode,
                                       ofcname_to, ofcname_from);

            }
            else
            {
                //Office-Office
                _desc = string.Format(Common_Acc_Trans.OfficeBNLoan_Desc, currcode, ofcname_from, ofcname_to);
            }
            // Shared as Trans_Index by both records so they read as one receipt.
            Guid _kwitansi_no = Guid.NewGuid();

            //create Account_Trans Debit Piutang
            Account_Transaction _dbt_Transaction = new Account_Transaction
            {
                AccTrans_No = _trans.AccTrans_No,
                MS_Account = HPMsAcc_From,
                RefTrans_Code = _transcode,
                Mutation_Account = Loan_Amount,
                Description = _desc,
                OfficeCode = kodeOffice,
                MS_AccountTo_Id = HPMsAcc_To.Id,
                CIFNumberFrom = HPMsAcc_From.CIFNumber,
                CIFNumberTo = HPMsAcc_To.CIFNumber,
                Trans_Index = _kwitansi_no.ToString()
            };

            // The debit's type is set after construction, with the same rule applied to the credit
            // below.
            if (isCustomer)
            {
                _dbt_Transaction.Trans_TypeCode = hasHO ? "018" : "017";
            }
            else
            {
                _dbt_Transaction.Trans_TypeCode = "004";
            }
            m_ACCTransRepository.Create(_dbt_Transaction);

            //create Account_Trans Credit Hutang
            Account_Transaction _crd_Transaction = new Account_Transaction
            {
                AccTrans_No = _trans.AccTrans_No,
                MS_Account = HPMsAcc_To,
                RefTrans_Code = _transcode,
                Mutation_Account = Loan_Amount * (-1),
                Description = _desc,
                OfficeCode = kodeOffice,
                MS_AccountTo_Id = HPMsAcc_From.Id,
                CIFNumberFrom = HPMsAcc_To.CIFNumber,
                CIFNumberTo = HPMsAcc_From.CIFNumber,
                Trans_Index = _kwitansi_no.ToString()
            };
            if (isCustomer)
            {
                _crd_Transaction.Trans_TypeCode = hasHO ? "018" : "017";
            }
            else
            {
                _crd_Transaction.Trans_TypeCode = "004";
            }
            // The credit is created after the debit, and both are persisted by the single commit
            // that follows.
            m_ACCTransRepository.Create(_crd_Transaction);

            _uow.Commit();
            #endregion
        }
        #endregion

        #region Methods

        //tanpa kastodian~
        public void Trans_OfficeSellBankNotes_NoSentRecv(List<Pairing_Master_Account> HPMsAccs, string ofcname_from, string ofcname_to, string _transcode, string kodeOffice)
        {
            #region subs

            //Insert Transaksi Book Reference
            Guid _refno = Guid.NewGuid();
            // One booking number is shared by the records of every pairing in the list. An empty
            // list still obtains it and commits without creating records. A null list fails at
            // Count after the booking number and unit of work already exist.
            Book_AccTrans_No _trans = m_BookAccTransService.CreateNewBookTransNo(_transcode, _refno);

            //create unit of work pattern
            IUnitOfWork _uow = m_unitOfWorkFactory.Create();

            string _desc = "";
            Pairing_Master_Account _selected = null;
            // Each pairing yields a debit on its From account and a credit on its To account, both
            // typed 006 and using the pairing's own mutation amounts. The two share a fresh
            // receipt Guid, so the receipts differ between pairings.
            for (int i = 0; i < HPMsAccs.Count; i++)
            {
                _selected = HPMsAccs[i];
                // The currency code comes from each pairing, so the description can change from
                // one iteration to the next.
                _desc = string.Format(Common_Acc_Trans.OfficeBNSellHP_Desc, _selected.Trans_curr_code,
                                      ofcname_from, ofcname_to);
                Guid _kwitansi_no = Guid.NewGuid();

                //create Account_Trans Debit BN
                Account_Transaction _BankNote_dbt_Transaction = new Account_Transaction
                {
                    AccTrans_No = _trans.AccTrans_No,
                    MS_Account = _selected.Account_Currency_From,
                    RefTrans_Code = _transcode,
                    Mutation_Account = _selected.Mutation_Account_From,
                    Description = _desc,
                    OfficeCode = kodeOffice,
                    Trans_TypeCode = "006",
                    MS_AccountTo_Id = _selected.Account_Currency_To.Id,
                    CIFNumberFrom = _selected.Account_Currency_From.CIFNumber,
                    CIFNumberTo = _selected.Account_Currency_To.CIFNumber,
                    Trans_Index = _kwitansi_no.ToString(),
                    RefOfficeCode = kodeOffice
                };

                // RefOfficeCode repeats kodeOffice on both records, so the reference office equals
                // the posting office.
                m_ACCTransRepository.Create(_BankNote_dbt_Transaction);

                //create Account_Trans Credit Pend
                Account_Transaction _pend_Transaction = new Account_Transaction
                {
                    AccTrans_No = _trans.AccTrans_No,
                    MS_Account = _selected.Account_Currency_To,
                    RefTrans_Code = _transcode,
                    Mutation_Account = _selected.Mutation_Account_To,
                    Description = _desc,
                    OfficeCode = kodeOffice,
                    Trans_TypeCode = "006",
                    MS_AccountTo_Id = _selected.Account_Currency_From.Id,
                    CIFNumberFrom = _selected.Account_Currency_To.CIFNumber,
                    CIFNumberTo = _selected.Account_Currency_From.CIFNumber,
                    Trans_Index = _kwitansi_no.ToString()
                    ,
                    RefOfficeCode = kodeOffice
                };
                m_ACCTransRepository.Create(_pend_Transaction);
            }



            //balance tidak berubah

            _uow.Commit();
            #endregion
        }

        //tanpa kastodian~
        public void Trans_OfficeBuyBankNotes_NoSentRecv(List<Pairing_Master_Account> HPMsAccs, string ofcname_from, string ofcname_to, string _transcode, string kodeOffice)
        {
            #region subs

            //Insert Transaksi Book Reference
            Guid _refno = Guid.NewGuid();
            // Same flow as the sell method, but with the buy description and type 005 instead of
            // 006. Amounts are copied from each pairing with no sign change, so any sign must
            // already be on the pairing's mutation fields.
            Book_AccTrans_No _trans = m_BookAccTransService.CreateNewBookTransNo(_transcode, _refno);

            //create unit of work pattern
            IUnitOfWork _uow = m_unitOfWorkFactory.Create();

            string _desc = "";
            Pairing_Master_Account _selected = null;
            // As in the sell method, every pairing adds two records under the shared booking
            // number, and the single commit comes after the loop.
            for (int i = 0; i < HPMsAccs.Count; i++)
            {
                _selected = HPMsAccs[i];
                // Trans_curr_code fills the first placeholder, followed by the source and
                // destination office names.
                _desc = string.Format(Common_Acc_Trans.OfficeBNBuyHP_Desc, _selected.Trans_curr_code, ofcname_from, ofcname_to);
                Guid _kwitansi_no = Guid.NewGuid();

                //create Account_Trans Debit BN
                Account_Transaction _BankNote_dbt_Transaction = new Account_Transaction
                {
                    AccTrans_No = _trans.AccTrans_No,
                    MS_Account = _selected.Account_Currency_From,
                    RefTrans_Code = _transcode,
                    Mutation_Account = _selected.Mutation_Account_From,
                    Description = _desc,
                    OfficeCode = kodeOffice,
                    Trans_TypeCode = "005",
                    MS_AccountTo_Id = _selected.Account_Currency_To.Id,
                    CIFNumberFrom = _selected.Account_Currency_From.CIFNumber,
                    CIFNumberTo = _selected.Account_Currency_To.CIFNumber,
                    Trans_Index = _kwitansi_no.ToString(),
                    RefOfficeCode = kodeOffice
                };

                // For each pairing the debit is created before the credit, keeping each receipt's
                // two records in that order.
                m_ACCTransRepository.Create(_BankNote_dbt_Transaction);

                //create Account_Trans Credit Pend
                Account_Transaction _pend_Transaction = new Account_Transaction
                {
                    AccTrans_No = _trans.AccTrans_No,
                    MS_Account = _selected.Account_Currency_To,
                    RefTrans_Code = _transcode,
                    Mutation_Account = _selected.Mutation_Account_To,
                    Description = _desc,
                    OfficeCode = kodeOffice,
                    Trans_TypeCode = "005",
                    MS_AccountTo_Id = _selected.Account_Currency_From.Id,
                    CIFNumberFrom = _selected.Account_Currency_To.CIFNumber,
                    CIFNumberTo = _selected.Account_Currency_From.CIFNumber,
                    Trans_Index = _kwitansi_no.ToString(),
                    RefOfficeCode = kodeOffice
                };

                m_ACCTransRepository.Create(_pend_Transaction);
            }


            //balance tidak berubah

            _uow.Commit();
            #endregion
        }

        #endregion
    }
}
