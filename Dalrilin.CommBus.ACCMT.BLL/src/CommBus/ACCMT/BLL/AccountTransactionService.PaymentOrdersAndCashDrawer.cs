/*
 * Posts payment-order and cash-drawer movements as mirrored pairs of Account_Transaction rows.
 * Every posting method except Trans_CashDrawerTellerReceive first books a transaction number
 * through m_BookAccTransService. It then opens a unit of work from m_unitOfWorkFactory, creates
 * rows through m_ACCTransRepository and ends with one Commit. Each pair is built from a
 * Pairing_Master_Account: one row sits on the From currency account and points at the To account,
 * the other sits on the To account and points back, and both share a Trans_Index GUID and the
 * booked AccTrans_No. Trans_CashDrawerTellerReceive later moves the Finance and Teller rows
 * written by Trans_CashDrawerApprove on to Complete and Confirm.
 */
using Dalrilin.BLL;
using Dalrilin.CommBus.ACCMT.BLL.Interface;
using Dalrilin.CommBus.ACCMT.DAL.Interface;
using Dalrilin.CommBus.ACCMT.DomainModel;
using Dalrilin.DAL.Interface.UnitOfWork;
using System;
using System.Linq;


namespace Dalrilin.CommBus.ACCMT.BLL
{
    public partial class AccountTransactionService : PagingService, IAccountTransService
    {

        #region "Transaction"

        /// <summary>
        /// Writes two pairs under one booked number, all four rows typed "010": one pair on the
        /// AccHPIDR accounts and one on the AccBA accounts, each pair with its own Trans_Index.
        /// Every row gets kodeOffice as both OfficeCode and RefOfficeCode. Only the BA rows also
        /// get a sub-account type, looked up from the BA account numbers.
        /// </summary>
        public void Trans_PaymentOrderTransfer(Pairing_Master_Account AccHPIDR, Pairing_Master_Account AccBA, string namaoffice,
            string namacust, string trxcode, string kodeOffice)
        {
            Guid param = Guid.NewGuid();
            // The fresh GUID goes to the booking service together with trxcode, and the
            // AccTrans_No it returns is copied onto all four rows below, tying them to that one
            // booking.
            Book_AccTrans_No accTransNo = m_BookAccTransService.CreateNewBookTransNo(trxcode, param);
            

            // Commit is the last step, so an exception while building any row, such as a null
            // account on a pairing, leaves the method before Commit is reached.
            IUnitOfWork unitOfWork = m_unitOfWorkFactory.Create() ;
            // Format arguments, in order: office name, BA destination number, customer name, BA
            // source number. Both HP rows share this text.
            string AccDesHP = String.Format(Common_Acc_Trans.PayOrderTransferHP_Desc, namaoffice, AccBA.AccNo_To, namacust,
                AccBA.AccNo_From);
            // One index marks the two HP rows as a pair. The variable gets a new GUID before the
            // BA pair is built, so the two pairs never share an index.
            Guid TransIndexPayOrderHP = Guid.NewGuid();

            // First half of the HP pair, on the From account and pointing at the To account.
            // Example: with From Id 5 and To Id 9, this row has MS_Account_Id 5 and
            // MS_AccountTo_Id 9, and the mirror row has 9 and 5; the CIF numbers swap the same
            // way.
            Account_Transaction payorderTransferHP = new Account_Transaction
            {
                AccTrans_No = accTransNo.AccTrans_No,
                MS_Account = AccHPIDR.Account_Currency_From,
                MS_Account_Id = AccHPIDR.Account_Currency_From.Id,
                RefTrans_Code = trxcode,
                Mutation_Account = AccHPIDR.Mutation_Account_From,
                Description = AccDesHP,
                OfficeCode = kodeOffice,
                Trans_TypeCode = "010",
                MS_AccountTo_Id = AccHPIDR.Account_Currency_To.Id,
                CIFNumberFrom = AccHPIDR.Account_Currency_From.CIFNumber,
                CIFNumberTo = AccHPIDR.Account_Currency_To.CIFNumber,
                Trans_Index = TransIndexPayOrderHP.ToString(),
                RefOfficeCode = kodeOffice
            };
            m_ACCTransRepository.Create(payorderTransferHP);
            // debit acc HP

            Account_Transaction _payorderTransferHP = new Account_Transaction
            {
                AccTrans_No = accTransNo.AccTrans_No,
                MS_Account = AccHPIDR.Account_Currency_To,
                MS_Account_Id = AccHPIDR.Account_Currency_To.Id,
                RefTrans_Code = trxcode,
                Mutation_Account = AccHPIDR.Mutation_Account_To,
                Description = AccDesHP,
                OfficeCode = kodeOffice,
                Trans_TypeCode = "010",
                MS_AccountTo_Id = AccHPIDR.Account_Currency_From.Id,
                CIFNumberFrom = AccHPIDR.Account_Currency_To.CIFNumber,
                CIFNumberTo = AccHPIDR.Account_Currency_From.CIFNumber,
                Trans_Index = TransIndexPayOrderHP.ToString(),
                RefOfficeCode = kodeOffice
            };
            m_ACCTransRepository.Create(_payorderTransferHP);
            //credit acc 

            AccDesHP = String.Format(Common_Acc_Trans.PayOrderTransferBA_Desc, AccBA.AccNo_From, namaoffice, namacust);
            // New index for the BA pair. AccDesHP was just reformatted with the BA format from the
            // BA source number, office and customer, so the BA rows get a different text from the
            // HP rows.
            TransIndexPayOrderHP = Guid.NewGuid();

            // SubAccType_Id is the Id of the first sub-account type on the From account whose
            // AccNo equals AccNo_From, and 0 when none matches. The Where/FirstOrDefault lookup
            // runs twice, once for the null test and once to read Id. Example: a match with Id 3
            // gives 3; no match gives 0.
            Account_Transaction payorderTransferBA = new Account_Transaction
            {
                AccTrans_No = accTransNo.AccTrans_No,
                MS_Account = AccBA.Account_Currency_From,
                MS_Account_Id = AccBA.Account_Currency_From.Id,
                RefTrans_Code = trxcode,
                Mutation_Account = AccBA.Mutation_Account_From,
                Description = AccDesHP,
                OfficeCode = kodeOffice,
                Trans_TypeCode = "010",
                MS_AccountTo_Id = AccBA.Account_Currency_To.Id,
                CIFNumberFrom = AccBA.Account_Currency_From.CIFNumber,
                CIFNumberTo = AccBA.Account_Currency_To.CIFNumber,
                Trans_Index = TransIndexPayOrderHP.ToString(),
                RefOfficeCode = kodeOffice,
                SubAccType_Id = AccBA.Account_Currency_From.SubAccountTypes.Where(x => x.AccNo == AccBA.AccNo_From).FirstOrDefault()!=null? AccBA.Account_Currency_From.SubAccountTypes.Where(x => x.AccNo == AccBA.AccNo_From).FirstOrDefault().Id : 0,


            };
            m_ACCTransRepository.Create(payorderTransferBA);

            // Mirror BA row. The same lookup runs on the To account, matched against AccNo_To.
            Account_Transaction _payorderTransferBA = new Account_Transaction
            {
                AccTrans_No = accTransNo.AccTrans_No,
                MS_Account = AccBA.Account_Currency_To,
                MS_Account_Id = AccBA.Account_Currency_To.Id,
                RefTrans_Code = trxcode,
                Mutation_Account = AccBA.Mutation_Account_To,
                Description = AccDesHP,
                OfficeCode = kodeOffice,
                Trans_TypeCode = "010",
                MS_AccountTo_Id = AccBA.Account_Currency_From.Id,
                CIFNumberFrom = AccBA.Account_Currency_To.CIFNumber,
                CIFNumberTo = AccBA.Account_Currency_From.CIFNumber,
                Trans_Index = TransIndexPayOrderHP.ToString(),
                RefOfficeCode = kodeOffice,
                SubAccType_Id = AccBA.Account_Currency_To.SubAccountTypes.Where(x => x.AccNo == AccBA.AccNo_To).FirstOrDefault() != null ? AccBA.Account_Currency_To.SubAccountTypes.Where(x => x.AccNo == AccBA.AccNo_To).FirstOrDefault().Id : 0,


            };

            m_ACCTransRepository.Create(_payorderTransferBA);
            // All four rows are created before this single Commit call.
            unitOfWork.Commit();
        }

        /// <summary>
        /// Same two-pair, four-row layout as Trans_PaymentOrderTransfer, with type "010" and the
        /// same description formats. The differences: no row sets RefOfficeCode, and the first BA
        /// row picks its sub-account type by code instead of by account number.
        /// </summary>
        public void Trans_PaymentOrderRemitanceTransfer(Pairing_Master_Account AccHPIDR, Pairing_Master_Account AccBA, string namaoffice,
            string namacust, string trxcode, string kodeOffice)
        {
            Guid param = Guid.NewGuid();
            // The booking is made against trxcode, as in the transfer method.
            Book_AccTrans_No accTransNo = m_BookAccTransService.CreateNewBookTransNo(trxcode, param);

            IUnitOfWork unitOfWork = m_unitOfWorkFactory.Create();
            string AccDesHP = String.Format(Common_Acc_Trans.PayOrderTransferHP_Desc, namaoffice, AccBA.AccNo_To, namacust,
                AccBA.AccNo_From);
            Guid TransIndexPayOrderHP = Guid.NewGuid();

            Account_Transaction payorderTransferHP = new Account_Transaction
            {
                AccTrans_No = accTransNo.AccTrans_No,
                MS_Account = AccHPIDR.Account_Currency_From,
                MS_Account_Id = AccHPIDR.Account_Currency_From.Id,
                RefTrans_Code = trxcode,
                Mutation_Account = AccHPIDR.Mutation_Account_From,
                Description = AccDesHP,
                OfficeCode = kodeOffice,
                Trans_TypeCode = "010",
                MS_AccountTo_Id = AccHPIDR.Account_Currency_To.Id,
                CIFNumberFrom = AccHPIDR.Account_Currency_From.CIFNumber,
                CIFNumberTo = AccHPIDR.Account_Currency_To.CIFNumber,
                Trans_Index = TransIndexPayOrderHP.ToString()
            };
            m_ACCTransRepository.Create(payorderTransferHP);
            // debit acc HP

            Account_Transaction _payorderTransferHP = new Account_Transaction
            {
                AccTrans_No = accTransNo.AccTrans_No,
                MS_Account = AccHPIDR.Account_Currency_To,
                MS_Account_Id = AccHPIDR.Account_Currency_To.Id,
                RefTrans_Code = trxcode,
                Mutation_Account = AccHPIDR.Mutation_Account_To,
                Description = AccDesHP,
                OfficeCode = kodeOffice,
                Trans_TypeCode = "010",
                MS_AccountTo_Id = AccHPIDR.Account_Currency_From.Id,
                CIFNumberFrom = AccHPIDR.Account_Currency_To.CIFNumber,
                CIFNumberTo = AccHPIDR.Account_Currency_From.CIFNumber,
                Trans_Index = TransIndexPayOrderHP.ToString()
            };
            m_ACCTransRepository.Create(_payorderTransferHP);
            //credit acc 

            AccDesHP = String.Format(Common_Acc_Trans.PayOrderTransferBA_Desc, AccBA.AccNo_From, namaoffice, namacust);
            // Fresh index for the BA pair. The description was switched to the BA format on the
            // line above.
            TransIndexPayOrderHP = Guid.NewGuid();



            // Here the sub-account type is the first one on the From account whose SubAccType_Code
            // is "999", falling back to 0. AccNo_From plays no part in the choice.
            Account_Transaction payorderTransferBA = new Account_Transaction
            {
                AccTrans_No = accTransNo.AccTrans_No,
                MS_Account = AccBA.Account_Currency_From,
                MS_Account_Id = AccBA.Account_Currency_From.Id,
                RefTrans_Code = trxcode,
                Mutation_Account = AccBA.Mutation_Account_From,
                Description = AccDesHP,
                OfficeCode = kodeOffice,
                Trans_TypeCode = "010",
                MS_AccountTo_Id = AccBA.Account_Currency_To.Id,
                CIFNumberFrom = AccBA.Account_Currency_From.CIFNumber,
                CIFNumberTo = AccBA.Account_Currency_To.CIFNumber,
                Trans_Index = TransIndexPayOrderHP.ToString(),
                SubAccType_Id = AccBA.Account_Currency_From.SubAccountTypes.Where(x => x.SubAccType_Code == "999").FirstOrDefault() != null ? AccBA.Account_Currency_From.SubAccountTypes.Where(x => x.SubAccType_Code == "999").FirstOrDefault().Id : 0,
            };
            m_ACCTransRepository.Create(payorderTransferBA);

            // The mirror row still matches on AccNo_To, so the two BA rows can carry sub-account
            // types chosen by different rules.
            Account_Transaction _payorderTransferBA = new Account_Transaction
            {
                AccTrans_No = accTransNo.AccTrans_No,
                MS_Account = AccBA.Account_Currency_To,
                MS_Account_Id = AccBA.Account_Currency_To.Id,
                RefTrans_Code = trxcode,
                Mutation_Account = AccBA.Mutation_Account_To,
                Description = AccDesHP,
                OfficeCode = kodeOffice,
                Trans_TypeCode = "010",
                MS_AccountTo_Id = AccBA.Account_Currency_From.Id,
                CIFNumberFrom = AccBA.Account_Currency_To.CIFNumber,
                CIFNumberTo = AccBA.Account_Currency_From.CIFNumber,
                Trans_Index = TransIndexPayOrderHP.ToString(),
                SubAccType_Id = AccBA.Account_Currency_To.SubAccountTypes.Where(x => x.AccNo == AccBA.AccNo_To).FirstOrDefault() != null ? AccBA.Account_Currency_To.SubAccountTypes.Where(x => x.AccNo == AccBA.AccNo_To).FirstOrDefault().Id : 0,
            };
            m_ACCTransRepository.Create(_payorderTransferBA);
            // All four rows are created before this single Commit call.
            unitOfWork.Commit();
        }

        /// <summary>
        /// Posts a cash payment order as two pairs typed "008": a BN pair that carries cash-drawer
        /// statuses and an HP pair that has none. The booking and every RefTrans_Code use
        /// paymentno; trxcode appears only inside the description text.
        /// </summary>
        public void Trans_PaymentOrderCash(Pairing_Master_Account AccBNIDR, Pairing_Master_Account AccHPIDR, string namaoffice,
                                    string namateller, string namacust, string trxcode, string paymentno, string kodeOffice)
        {
            Guid param = Guid.NewGuid();
            // Booked against paymentno, not trxcode, unlike the transfer methods.
            Book_AccTrans_No accTransNo = m_BookAccTransService.CreateNewBookTransNo(paymentno, param);
            IUnitOfWork unitOfWork = m_unitOfWorkFactory.Create();
            // Both descriptions take teller, customer, trxcode, office and paymentno in the same
            // order and differ only in the format string. The BN text goes on the BN pair and the
            // HP text on the HP pair.
            string AccDesBN = String.Format(Common_Acc_Trans.PayOrderCashBN_Desc, namateller,namacust,trxcode,namaoffice,paymentno);
            string AccDesHP = String.Format(Common_Acc_Trans.PayOrderCashHP_Desc, namateller, namacust, trxcode, namaoffice, paymentno);
            Guid TransIndexPayOrderCash =Guid.NewGuid();

            // Only the MS_Account object is assigned here, not MS_Account_Id as in the transfer
            // methods. The From row is written already at Complete.
            Account_Transaction payorderCashBN = new Account_Transaction
            {
                AccTrans_No = accTransNo.AccTrans_No,
                MS_Account = AccBNIDR.Account_Currency_From,
                RefTrans_Code = paymentno,
                Mutation_Account = AccBNIDR.Mutation_Account_From,
                Description = AccDesBN,
                Status = (int)CashDrawerStatus.Complete,
                OfficeCode = kodeOffice,
                Trans_TypeCode = "008",
                MS_AccountTo_Id = AccBNIDR.Account_Currency_To.Id,
                CIFNumberFrom = AccBNIDR.Account_Currency_From.CIFNumber,
                CIFNumberTo = AccBNIDR.Account_Currency_To.CIFNumber,
                Trans_Index = TransIndexPayOrderCash.ToString(),
                RefOfficeCode = kodeOffice
            };

            m_ACCTransRepository.Create(payorderCashBN);

            // The To-side BN row is written at Confirm. The pair therefore starts in the end
            // states Trans_CashDrawerTellerReceive gives an approved pair, and it never matches
            // that method's Finance and Teller lookups.
            Account_Transaction _payorderCashHP = new Account_Transaction
            {
                AccTrans_No = accTransNo.AccTrans_No,
                MS_Account = AccBNIDR.Account_Currency_To,
                RefTrans_Code = paymentno,
                Mutation_Account = AccBNIDR.Mutation_Account_To,
                Description = AccDesBN,
                Status = (int)CashDrawerStatus.Confirm,
                OfficeCode = kodeOffice,
                Trans_TypeCode = "008",
                MS_AccountTo_Id = AccBNIDR.Account_Currency_From.Id,
                CIFNumberFrom = AccBNIDR.Account_Currency_To.CIFNumber,
                CIFNumberTo = AccBNIDR.Account_Currency_From.CIFNumber,
                Trans_Index = TransIndexPayOrderCash.ToString(),
                RefOfficeCode = kodeOffice
            };
            m_ACCTransRepository.Create(_payorderCashHP);
            //credit acc 

            TransIndexPayOrderCash = Guid.NewGuid();

            // HP pair under the fresh Trans_Index assigned just above. Neither HP row sets Status.
            Account_Transaction payorderCASHHP = new Account_Transaction
            {
                AccTrans_No = accTransNo.AccTrans_No,
                MS_Account = AccHPIDR.Account_Currency_From,
                RefTrans_Code = paymentno,
                Mutation_Account = AccHPIDR.Mutation_Account_From,
                Description = AccDesHP,
                OfficeCode = kodeOffice,
                Trans_TypeCode = "008",
                MS_AccountTo_Id = AccHPIDR.Account_Currency_To.Id,
                CIFNumberFrom = AccHPIDR.Account_Currency_From.CIFNumber,
                CIFNumberTo = AccHPIDR.Account_Currency_To.CIFNumber,
                Trans_Index = TransIndexPayOrderCash.ToString(),
                RefOfficeCode = kodeOffice
            };
            m_ACCTransRepository.Create(payorderCASHHP);

            Account_Transaction _payorderCASHHP = new Account_Transaction
            {
                AccTrans_No = accTransNo.AccTrans_No,
                MS_Account = AccHPIDR.Account_Currency_To,
                RefTrans_Code = paymentno,
                Mutation_Account = AccHPIDR.Mutation_Account_To,
                Description = AccDesHP,
                OfficeCode = kodeOffice,
                Trans_TypeCode = "008",
                MS_AccountTo_Id = AccHPIDR.Account_Currency_From.Id,
                CIFNumberFrom = AccHPIDR.Account_Currency_To.CIFNumber,
                CIFNumberTo = AccHPIDR.Account_Currency_From.CIFNumber,
                Trans_Index = TransIndexPayOrderCash.ToString(),
                RefOfficeCode = kodeOffice
            };
            m_ACCTransRepository.Create(_payorderCASHHP);
            // All four rows are created before this single Commit call.
            unitOfWork.Commit();

        }


        /// <summary>
        /// Same two-pair layout and BN statuses (Complete on the From row, Confirm on the To row)
        /// as Trans_PaymentOrderCash, but typed "015" and with no trxcode parameter.
        /// </summary>
        public void Trans_PaymentOrderCashOnly(Pairing_Master_Account AccBNIDR, Pairing_Master_Account AccHPIDR, string namaoffice,
                                    string namateller, string namacust, string paymentno, string kodeOffice)
        {
            Guid param = Guid.NewGuid();
            // Booked against paymentno, as in the cash method.
            Book_AccTrans_No accTransNo = m_BookAccTransService.CreateNewBookTransNo(paymentno, param);
            IUnitOfWork unitOfWork = m_unitOfWorkFactory.Create();
            // These formats take four arguments, in order: teller, customer, paymentno, office.
            string AccDesBN = String.Format(Common_Acc_Trans.PayOrderCashOnlyBN_Desc, namateller, namacust, paymentno, namaoffice);
            string AccDesHP = String.Format(Common_Acc_Trans.PayOrderCashHPOnly_Desc, namateller, namacust, paymentno, namaoffice);
            Guid TransIndexPayOrderCash = Guid.NewGuid();

            // The From BN row starts at Complete and its mirror below at Confirm, so neither
            // matches the lookups in Trans_CashDrawerTellerReceive.
            Account_Transaction payorderCashBN = new Account_Transaction
            {
                AccTrans_No = accTransNo.AccTrans_No,
                MS_Account = AccBNIDR.Account_Currency_From,
                RefTrans_Code = paymentno,
                Mutation_Account = AccBNIDR.Mutation_Account_From,
                Description = AccDesBN,
                Status = (int)CashDrawerStatus.Complete,
                OfficeCode = kodeOffice,
                Trans_TypeCode = "015",
                MS_AccountTo_Id = AccBNIDR.Account_Currency_To.Id,
                CIFNumberFrom = AccBNIDR.Account_Currency_From.CIFNumber,
                CIFNumberTo = AccBNIDR.Account_Currency_To.CIFNumber,
                Trans_Index = TransIndexPayOrderCash.ToString(),
                RefOfficeCode = kodeOffice
            };

            m_ACCTransRepository.Create(payorderCashBN);

            Account_Transaction _payorderCashHP = new Account_Transaction
            {
                AccTrans_No = accTransNo.AccTrans_No,
                MS_Account = AccBNIDR.Account_Currency_To,
                RefTrans_Code = paymentno,
                Mutation_Account = AccBNIDR.Mutation_Account_To,
                Description = AccDesBN,
                Status = (int)CashDrawerStatus.Confirm,
                OfficeCode = kodeOffice,
                Trans_TypeCode = "015",
                MS_AccountTo_Id = AccBNIDR.Account_Currency_From.Id,
                CIFNumberFrom = AccBNIDR.Account_Currency_To.CIFNumber,
                CIFNumberTo = AccBNIDR.Account_Currency_From.CIFNumber,
                Trans_Index = TransIndexPayOrderCash.ToString(),
                RefOfficeCode = kodeOffice
            };
            m_ACCTransRepository.Create(_payorderCashHP);
            //credit acc 

            TransIndexPayOrderCash = Guid.NewGuid();

            // HP pair under a new index, with no Status on either row.
            Account_Transaction payorderCASHHP = new Account_Transaction
            {
                AccTrans_No = accTransNo.AccTrans_No,
                MS_Account = AccHPIDR.Account_Currency_From,
                RefTrans_Code = paymentno,
                Mutation_Account = AccHPIDR.Mutation_Account_From,
                Description = AccDesHP,
                OfficeCode = kodeOffice,
                Trans_TypeCode = "015",
                MS_AccountTo_Id = AccHPIDR.Account_Currency_To.Id,
                CIFNumberFrom = AccHPIDR.Account_Currency_From.CIFNumber,
                CIFNumberTo = AccHPIDR.Account_Currency_To.CIFNumber,
                Trans_Index = TransIndexPayOrderCash.ToString(),
                RefOfficeCode = kodeOffice
            };
            m_ACCTransRepository.Create(payorderCASHHP);

            Account_Transaction _payorderCASHHP = new Account_Transaction
            {
                AccTrans_No = accTransNo.AccTrans_No,
                MS_Account = AccHPIDR.Account_Currency_To,
                RefTrans_Code = paymentno,
                Mutation_Account = AccHPIDR.Mutation_Account_To,
                Description = AccDesHP,
                OfficeCode = kodeOffice,
                Trans_TypeCode = "015",
                MS_AccountTo_Id = AccHPIDR.Account_Currency_From.Id,
                CIFNumberFrom = AccHPIDR.Account_Currency_To.CIFNumber,
                CIFNumberTo = AccHPIDR.Account_Currency_From.CIFNumber,
                Trans_Index = TransIndexPayOrderCash.ToString(),
                RefOfficeCode = kodeOffice
            };
            m_ACCTransRepository.Create(_payorderCASHHP);
            // All four rows are created before this single Commit call.
            unitOfWork.Commit();

        }

        /// <summary>
        /// Opens a cash-drawer movement that still has to be received. It writes one pair whose
        /// type comes from TipeTrans, with the From row at Finance and the To row at Teller. No
        /// RefOfficeCode is set. Trans_CashDrawerTellerReceive later looks up these two statuses to
        /// close the movement.
        /// </summary>
        public void Trans_CashDrawerApprove(Pairing_Master_Account ACCBNIDR, string _transcode, string _officecode, string TipeTrans,string tellername)
        {
            Guid param = Guid.NewGuid();
            // _transcode is both the booking key and the RefTrans_Code of both rows.
            Book_AccTrans_No accTransNo = m_BookAccTransService.CreateNewBookTransNo(_transcode, param);
            IUnitOfWork unitOfWork = m_unitOfWorkFactory.Create();
            // Format arguments, in order: teller name, office code, then the To-side mutation
            // account.
            string keterangan = String.Format(Common_Acc_Trans.CashDrawerHutangBN_Desc, tellername, _officecode, ACCBNIDR.Mutation_Account_To);
            Guid TransIndex = Guid.NewGuid();

            // The From row is written at Finance, the status TellerReceive passes when it loads
            // the cashier row.
            Account_Transaction TransTeller = new Account_Transaction
            {
                AccTrans_No = accTransNo.AccTrans_No,
                MS_Account = ACCBNIDR.Account_Currency_From,
                RefTrans_Code = _transcode,
                Mutation_Account = ACCBNIDR.Mutation_Account_From,
                Description = keterangan,
                Status = (int)CashDrawerStatus.Finance,
                OfficeCode = _officecode,
                Trans_TypeCode = TipeTrans,
                MS_AccountTo_Id = ACCBNIDR.Account_Currency_To.Id,
                CIFNumberFrom = ACCBNIDR.Account_Currency_From.CIFNumber,
                CIFNumberTo = ACCBNIDR.Account_Currency_To.CIFNumber,
                Trans_Index = TransIndex.ToString()
            };

            m_ACCTransRepository.Create(TransTeller);

            // The To row is written at Teller, the status TellerReceive passes when it loads the
            // teller row.
            Account_Transaction TransFinance = new Account_Transaction
            {
                AccTrans_No = accTransNo.AccTrans_No,
                MS_Account = ACCBNIDR.Account_Currency_To,
                RefTrans_Code = _transcode,
                Mutation_Account = ACCBNIDR.Mutation_Account_To,
                Description = keterangan,
                Status = (int)CashDrawerStatus.Teller,
                OfficeCode = _officecode,
                Trans_TypeCode = TipeTrans,
                MS_AccountTo_Id = ACCBNIDR.Account_Currency_From.Id,
                CIFNumberFrom = ACCBNIDR.Account_Currency_To.CIFNumber,
                CIFNumberTo = ACCBNIDR.Account_Currency_From.CIFNumber,
                Trans_Index = TransIndex.ToString()
            };

            m_ACCTransRepository.Create(TransFinance);
            // Both rows are created before this single Commit call.
            unitOfWork.Commit();

        }

        /// <summary>
        /// Closes a movement opened by Trans_CashDrawerApprove without booking a number or creating
        /// rows. It loads the cashier row at Finance and the teller row at Teller for _transcode,
        /// then sets them to Complete and Confirm. The lookups are keyed on the statuses Approve
        /// writes, so this must run after the approval.
        /// </summary>
        public void Trans_CashDrawerTellerReceive(string _transcode, Master_Account CashierBN, Master_Account TellerBN)
        { 
            IUnitOfWork unitOfWork = m_unitOfWorkFactory.Create();
            // If either lookup returns null, the status assignment below throws before any Update
            // or Commit.
            Account_Transaction CashierTrans = m_ACCTransRepository.GetAccTransactionsForUpdate(_transcode, CashierBN.Id, (int)CashDrawerStatus.Finance);
            Account_Transaction TellerTrans = m_ACCTransRepository.GetAccTransactionsForUpdate(_transcode, TellerBN.Id, (int)CashDrawerStatus.Teller);

            // Cashier
            CashierTrans.Status = (int)CashDrawerStatus.Complete;   //Finance
            // Teller
            TellerTrans.Status = (int)CashDrawerStatus.Confirm; //Teller 

            // Both rows are updated before the single Commit, so neither status change is
            // committed without the other.
            m_ACCTransRepository.Update(CashierTrans);
            m_ACCTransRepository.Update(TellerTrans);

            unitOfWork.Commit();
        }
        /// <summary>
        /// Posts a cash return as one pair typed "011", written straight at final statuses with no
        /// approval step: the From row at Confirm and the To row at Complete. That is the reverse
        /// of what Trans_CashDrawerTellerReceive leaves on an approved pair. No RefOfficeCode is
        /// set.
        /// </summary>
        public void Trans_CashDrawerReturnIDR(Pairing_Master_Account ACCBNIDR, string _transcode, string _officecode,string tellername)
        {
            Guid param = Guid.NewGuid();
            Book_AccTrans_No accTransNo = m_BookAccTransService.CreateNewBookTransNo(_transcode, param);
            IUnitOfWork unitOfWork = m_unitOfWorkFactory.Create();
            // Uses CashDrawerPiutangBN_Desc with the same three arguments as the approval's
            // description.
            string keterangan = String.Format(Common_Acc_Trans.CashDrawerPiutangBN_Desc, tellername, _officecode, ACCBNIDR.Mutation_Account_To);
            Guid TransIndex = Guid.NewGuid();

            // The From row starts at Confirm, so it never matches the Finance or Teller lookups of
            // the receive step.
            Account_Transaction TransTeller = new Account_Transaction
            {
                AccTrans_No = accTransNo.AccTrans_No,
                MS_Account = ACCBNIDR.Account_Currency_From,
                RefTrans_Code = _transcode,
                Mutation_Account = ACCBNIDR.Mutation_Account_From,
                Description = keterangan,
                Status = (int)CashDrawerStatus.Confirm,
                OfficeCode = _officecode,
                Trans_TypeCode = "011",
                MS_AccountTo_Id = ACCBNIDR.Account_Currency_To.Id,
                CIFNumberFrom = ACCBNIDR.Account_Currency_From.CIFNumber,
                CIFNumberTo = ACCBNIDR.Account_Currency_To.CIFNumber,
                Trans_Index = TransIndex.ToString()
            };

            m_ACCTransRepository.Create(TransTeller);

            // The To row starts at Complete and shares TransIndex with the row above.
            Account_Transaction TransFinance = new Account_Transaction
            {
                AccTrans_No = accTransNo.AccTrans_No,
                MS_Account = ACCBNIDR.Account_Currency_To,
                RefTrans_Code = _transcode,
                Mutation_Account = ACCBNIDR.Mutation_Account_To,
                Description = keterangan,
                Status = (int)CashDrawerStatus.Complete,
                OfficeCode = _officecode,
                Trans_TypeCode = "011",
                MS_AccountTo_Id = ACCBNIDR.Account_Currency_From.Id,
                CIFNumberFrom = ACCBNIDR.Account_Currency_To.CIFNumber,
                CIFNumberTo = ACCBNIDR.Account_Currency_From.CIFNumber,
                Trans_Index = TransIndex.ToString()
            };

            m_ACCTransRepository.Create(TransFinance);
            // Both rows are created before this single Commit call.
            unitOfWork.Commit();

        }
        #endregion
    }
}
