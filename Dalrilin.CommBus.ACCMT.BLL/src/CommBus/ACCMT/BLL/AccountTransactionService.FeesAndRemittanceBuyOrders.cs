/*
 * Posts paired account-transaction entries for currency collection, fees, courier balancing,
 * overseas check-ins and remittance buy orders. Each public method reserves one booking number
 * through m_BookAccTransService, then opens a unit of work from m_unitOfWorkFactory. It then
 * builds Account_Transaction objects from Pairing_Master_Account data, hands each to
 * m_ACCTransRepository.Create, and calls Commit once at the end. Most methods write entries in
 * pairs: the first uses the pairing's "From" account and mutation, and the second mirrors it with
 * From and To swapped. Both entries of a pair share AccTrans_No and one Trans_Index Guid.
 */
using System;
using System.Collections.Generic;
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
        /// Writes one mirrored pair of Convertcurr entries from ACCBN, with the description
        /// "COLLECT FROM " plus agentname; ACCHP is not read here.
        /// </summary>
        public void COLLECT_CURR_TO_HO(Pairing_Master_Account ACCBN, Pairing_Master_Account ACCHP, string agentname, string trxcode, string kodeoffice)
        {

            // The booking number is reserved before the unit of work exists. Every entry this
            // method writes carries the same _item.AccTrans_No.
            Guid _idbook = Guid.NewGuid();
            Book_AccTrans_No _item = m_BookAccTransService.CreateNewBookTransNo(trxcode, _idbook);

            // The unit of work is only committed at the last line, so an exception while building
            // or creating an entry skips the Commit.
            var _unitOfWork = m_unitOfWorkFactory.Create();


            string accountname = "";

            accountname = "COLLECT FROM " + agentname;


            // One Guid string is shared by both legs as Trans_Index, which ties the two entries of
            // this pair together under the common AccTrans_No.
            Guid _index = Guid.NewGuid();

            // The from-leg is written with status Cancel while the mirrored to-leg below gets
            // Complete. MS_AccountTo_Id and the CIF numbers point at the opposite side of the
            // pairing.
            Account_Transaction _ac_trande1 = new Account_Transaction()
            {
                AccTrans_No = _item.AccTrans_No,
                MS_Account = ACCBN.Account_Currency_From,
                RefTrans_Code = trxcode,
                Mutation_Account = ACCBN.Mutation_Account_From,
                Description = accountname,
                Status = (int)Dalrilin.CommBus.ACCMT.DomainModel.Common_DB_Conts.Account_Trans_Status.Cancel,
                OfficeCode = kodeoffice,
                Trans_TypeCode = Dalrilin.CommBus.ACCMT.DomainModel.Common_DB_Conts.newTransType.Convertcurr,
                MS_AccountTo_Id = ACCBN.Account_Currency_To.Id,
                CIFNumberFrom = ACCBN.Account_Currency_From.CIFNumber,
                CIFNumberTo = ACCBN.Account_Currency_To.CIFNumber,
                Trans_Index = _index.ToString(),
                RefOfficeCode = kodeoffice
            };

            m_ACCTransRepository.Create(_ac_trande1);

            // The mirror leg swaps every From/To value of the first entry: account, mutation,
            // counter-account Id and both CIF numbers.
            Account_Transaction _ac_trande2 = new Account_Transaction()
            {
                AccTrans_No = _item.AccTrans_No,
                MS_Account = ACCBN.Account_Currency_To,
                RefTrans_Code = trxcode,
                Mutation_Account = ACCBN.Mutation_Account_To,
                Description = accountname,
                OfficeCode = kodeoffice,
                Status = (int)Dalrilin.CommBus.ACCMT.DomainModel.Common_DB_Conts.Account_Trans_Status.Complete,
                Trans_TypeCode = Dalrilin.CommBus.ACCMT.DomainModel.Common_DB_Conts.newTransType.Convertcurr,
                MS_AccountTo_Id = ACCBN.Account_Currency_From.Id,
                CIFNumberFrom = ACCBN.Account_Currency_To.CIFNumber,
                CIFNumberTo = ACCBN.Account_Currency_From.CIFNumber,
                Trans_Index = _index.ToString(),
                RefOfficeCode = kodeoffice
            };
            m_ACCTransRepository.Create(_ac_trande2);

            // Commit runs once for both legs, after the two Create calls.
            _unitOfWork.Commit();
        }


        /// <summary>
        /// Writes a single, unmirrored entry for the ACCHP pairing's From side, with trans type
        /// "059"; ACCBN is not read. IsVoid only changes the description text, and the same
        /// accounts and amount are posted either way.
        /// </summary>
        public void Fee_Valas_Agent(Pairing_Master_Account ACCBN, Pairing_Master_Account ACCHP, string agentname, string trxcode, string kodeoffice, bool IsVoid = false)
        {

            Guid _idbook = Guid.NewGuid();
            Book_AccTrans_No _item = m_BookAccTransService.CreateNewBookTransNo(trxcode, _idbook);

            var _unitOfWork = m_unitOfWorkFactory.Create();


            string accountname = "";


            Guid _index = Guid.NewGuid();



            accountname = "FEE VALAS " + agentname;
            // With IsVoid true the description becomes "VOID FEE VALAS " plus agentname; otherwise
            // it stays "FEE VALAS " plus agentname.
            if (IsVoid)
            {
                accountname = "VOID FEE VALAS " + agentname;
            }

            // Unlike the Convertcurr methods, no Status is assigned here, so the entry keeps
            // whatever default Account_Transaction gives it.
            Account_Transaction _ac_trande2 = new Account_Transaction()
            {
                AccTrans_No = _item.AccTrans_No,
                MS_Account = ACCHP.Account_Currency_From,
                RefTrans_Code = trxcode,
                Mutation_Account = ACCHP.Mutation_Account_From,
                Description = accountname,
                OfficeCode = kodeoffice,
                Trans_TypeCode = "059",
                MS_AccountTo_Id = ACCHP.Account_Currency_To.Id,
                CIFNumberFrom = ACCHP.Account_Currency_From.CIFNumber,
                CIFNumberTo = ACCHP.Account_Currency_To.CIFNumber,
                Trans_Index = _index.ToString(),
                RefOfficeCode = kodeoffice
            };
            m_ACCTransRepository.Create(_ac_trande2);


            // The unit of work is committed after the one Create call; there is no second leg to
            // wait for.
            _unitOfWork.Commit();

        }

        /// <summary>
        /// Writes a mirrored pair of FeeBarter entries built only from ACCHP. ACCBN is not read,
        /// and neither leg sets Status.
        /// </summary>
        public void Fee_Barter(Pairing_Master_Account ACCBN, Pairing_Master_Account ACCHP, string agentname, string trxcode, string kodeoffice)
        {

            Guid _idbook = Guid.NewGuid();
            Book_AccTrans_No _item = m_BookAccTransService.CreateNewBookTransNo(trxcode, _idbook);

            var _unitOfWork = m_unitOfWorkFactory.Create();


            string accountname = "";

            accountname = "FEE BARTER " + agentname;


            Guid _index = Guid.NewGuid();

            // The from-leg debits or credits ACCHP's From account by Mutation_Account_From and
            // names the To account as its counterpart.
            Account_Transaction _ac_trande1 = new Account_Transaction()
            {
                AccTrans_No = _item.AccTrans_No,
                MS_Account = ACCHP.Account_Currency_From,
                RefTrans_Code = trxcode,
                Mutation_Account = ACCHP.Mutation_Account_From,
                Description = accountname,
                OfficeCode = kodeoffice,
                Trans_TypeCode = Dalrilin.CommBus.ACCMT.DomainModel.Common_DB_Conts.newTransType.FeeBarter,
                MS_AccountTo_Id = ACCHP.Account_Currency_To.Id,
                CIFNumberFrom = ACCHP.Account_Currency_From.CIFNumber,
                CIFNumberTo = ACCHP.Account_Currency_To.CIFNumber,
                Trans_Index = _index.ToString(),
                RefOfficeCode = kodeoffice
            };

            m_ACCTransRepository.Create(_ac_trande1);

            // The mirror leg uses ACCHP's To account and Mutation_Account_To, with counter-account
            // and CIF numbers swapped, and the same Trans_Index.
            Account_Transaction _ac_trande2 = new Account_Transaction()
            {
                AccTrans_No = _item.AccTrans_No,
                MS_Account = ACCHP.Account_Currency_To,
                RefTrans_Code = trxcode,
                Mutation_Account = ACCHP.Mutation_Account_To,
                Description = accountname,
                OfficeCode = kodeoffice,
                Trans_TypeCode = Dalrilin.CommBus.ACCMT.DomainModel.Common_DB_Conts.newTransType.FeeBarter,
                MS_AccountTo_Id = ACCHP.Account_Currency_From.Id,
                CIFNumberFrom = ACCHP.Account_Currency_To.CIFNumber,
                CIFNumberTo = ACCHP.Account_Currency_From.CIFNumber,
                Trans_Index = _index.ToString(),
                RefOfficeCode = kodeoffice
            };
            m_ACCTransRepository.Create(_ac_trande2);


            _unitOfWork.Commit();

        }

        /// <summary>
        /// Writes a mirrored Convertcurr pair from ACCBN with the same Cancel/Complete status split
        /// as COLLECT_CURR_TO_HO. Only the description is chosen from the counterpart type.
        /// </summary>
        public void Transfer_Balancing_Adjust_Courier(Pairing_Master_Account ACCBN, string agentname, string trxcode, string kodeoffice)
        {
            Guid _idbook = Guid.NewGuid();
            Book_AccTrans_No _item = m_BookAccTransService.CreateNewBookTransNo(trxcode, _idbook);

            var _unitOfWork = m_unitOfWorkFactory.Create();


            string accountname = "";

            // This walks Account_Currency_From → Cif_Reg → CounterPart → CounterPart_Type, so
            // every link must be loaded and non-null or the method throws before any entry is
            // created. When the type code equals "006" the description names the From account's
            // registered name; otherwise it uses agentname.
            if (ACCBN.Account_Currency_From.Cif_Reg.CounterPart.CounterPart_Type.CounterPartType_Code == "006")
            {
                accountname = "BALANCING COURIER " + ACCBN.Account_Currency_From.Cif_Reg.Name;
            }
            else
            {
                accountname = "BALANCING COURIER " + agentname;
            }


            Guid _index = Guid.NewGuid();

            // The from-leg is marked Cancel and the mirror leg below Complete, matching the
            // pattern used for currency collection.
            Account_Transaction _ac_trande1 = new Account_Transaction()
            {
                AccTrans_No = _item.AccTrans_No,
                MS_Account = ACCBN.Account_Currency_From,
                RefTrans_Code = trxcode,
                Mutation_Account = ACCBN.Mutation_Account_From,
                Description = accountname,
                Status = (int)Dalrilin.CommBus.ACCMT.DomainModel.Common_DB_Conts.Account_Trans_Status.Cancel,
                OfficeCode = kodeoffice,
                Trans_TypeCode = Dalrilin.CommBus.ACCMT.DomainModel.Common_DB_Conts.newTransType.Convertcurr,
                MS_AccountTo_Id = ACCBN.Account_Currency_To.Id,
                CIFNumberFrom = ACCBN.Account_Currency_From.CIFNumber,
                CIFNumberTo = ACCBN.Account_Currency_To.CIFNumber,
                Trans_Index = _index.ToString(),
                RefOfficeCode = kodeoffice
            };

            m_ACCTransRepository.Create(_ac_trande1);

            Account_Transaction _ac_trande2 = new Account_Transaction()
            {
                AccTrans_No = _item.AccTrans_No,
                MS_Account = ACCBN.Account_Currency_To,
                RefTrans_Code = trxcode,
                Mutation_Account = ACCBN.Mutation_Account_To,
                Description = accountname,
                OfficeCode = kodeoffice,
                Status = (int)Dalrilin.CommBus.ACCMT.DomainModel.Common_DB_Conts.Account_Trans_Status.Complete,
                Trans_TypeCode = Dalrilin.CommBus.ACCMT.DomainModel.Common_DB_Conts.newTransType.Convertcurr,
                MS_AccountTo_Id = ACCBN.Account_Currency_From.Id,
                CIFNumberFrom = ACCBN.Account_Currency_To.CIFNumber,
                CIFNumberTo = ACCBN.Account_Currency_From.CIFNumber,
                Trans_Index = _index.ToString(),
                RefOfficeCode = kodeoffice
            };
            m_ACCTransRepository.Create(_ac_trande2);

            _unitOfWork.Commit();

        }

        /// <summary>
        /// Writes one mirrored pair of "028" entries per pairing in ACCBN, all under a single
        /// booking number. The pairs are told apart by their own Trans_Index. Neither leg sets
        /// RefOfficeCode. An empty list still reserves a booking number and commits with no
        /// entries.
        /// </summary>
        public void Trans_Overseas_CheckIn(List<Pairing_Master_Account> ACCBN, string carriername, string trxcode, string kodeoffice)
        {

            Guid _idbook = Guid.NewGuid();
            Book_AccTrans_No _item = m_BookAccTransService.CreateNewBookTransNo(trxcode, _idbook);

            var _unitOfWork = m_unitOfWorkFactory.Create();

            string accountname = "";

            // Example: three pairings produce six entries, all with the same AccTrans_No and three
            // distinct Trans_Index values.
            foreach (var iAcc in ACCBN)
            {
                // A fresh Guid per iteration keeps each pair's two legs linked while separating
                // them from the other pairs.
                Guid _index = Guid.NewGuid();

                // The description is rebuilt for each pairing from the format in
                // Common_Acc_Trans.InternationalAgent_CheckInBN_Desc. Its arguments are the
                // carrier name, office code, the From account's currency code and the From
                // mutation amount, so it differs per currency.
                accountname = string.Format(Common_Acc_Trans.InternationalAgent_CheckInBN_Desc, carriername, kodeoffice, iAcc.Account_Currency_From.Currency_Code, iAcc.Mutation_Account_From);



                // The from-leg gets status Cancel, and its mirror below gets Complete.
                Account_Transaction _ac_trande1 = new Account_Transaction()
                {
                    AccTrans_No = _item.AccTrans_No,
                    MS_Account = iAcc.Account_Currency_From,
                    RefTrans_Code = trxcode,
                    Mutation_Account = iAcc.Mutation_Account_From,
                    Description = accountname,
                    OfficeCode = kodeoffice,
                    Status = (int)Dalrilin.CommBus.ACCMT.DomainModel.Common_DB_Conts.Account_Trans_Status.Cancel,
                    Trans_TypeCode = "028",
                    MS_AccountTo_Id = iAcc.Account_Currency_To.Id,
                    CIFNumberFrom = iAcc.Account_Currency_From.CIFNumber,
                    CIFNumberTo = iAcc.Account_Currency_To.CIFNumber,
                    Trans_Index = _index.ToString()
                };

                m_ACCTransRepository.Create(_ac_trande1);

                Account_Transaction _ac_trande2 = new Account_Transaction()
                {
                    AccTrans_No = _item.AccTrans_No,
                    MS_Account = iAcc.Account_Currency_To,
                    RefTrans_Code = trxcode,
                    Mutation_Account = iAcc.Mutation_Account_To,
                    Description = accountname,
                    OfficeCode = kodeoffice,
                    Status = (int)Dalrilin.CommBus.ACCMT.DomainModel.Common_DB_Conts.Account_Trans_Status.Complete,
                    Trans_TypeCode = "028",
                    MS_AccountTo_Id = iAcc.Account_Currency_From.Id,
                    CIFNumberFrom = iAcc.Account_Currency_To.CIFNumber,
                    CIFNumberTo = iAcc.Account_Currency_From.CIFNumber,
                    Trans_Index = _index.ToString()
                };
                m_ACCTransRepository.Create(_ac_trande2);

            }

            // Commit runs once after the loop, so all pairs for all currencies go in through the
            // same unit of work.
            _unitOfWork.Commit();

        }

        /// <summary>
        /// For each pairing in ACCHP, this finds the ACCHPTT pairing with the same ref_transno and
        /// posts a mirrored "058" pair from that match, not from the ACCHP item itself. trxcode is
        /// used only to reserve the booking number; each entry's RefTrans_Code is the item's
        /// ref_transno.
        /// </summary>
        public void Trx_Fee(
            List<Pairing_Master_Account> ACCHP, List<Pairing_Master_Account> ACCHPTT
            , string custname
            , string trxcode
            , string kodeoffice, bool IsVoid = false)
        {

            Guid _idbook = Guid.NewGuid();
            Book_AccTrans_No _item = m_BookAccTransService.CreateNewBookTransNo(trxcode, _idbook);

            var _unitOfWork = m_unitOfWorkFactory.Create();

            string accountname = "";

            Pairing_Master_Account _iAccSource = new Pairing_Master_Account();


            foreach (var iAccHP in ACCHP)
            {
                // Every ACCHP item needs a matching ref_transno in ACCHPTT. FirstOrDefault returns
                // null when none exists, and the property reads below then throw before Commit is
                // reached. With several matches only the first is used.
                _iAccSource = null;
                _iAccSource = ACCHPTT.Where(x => x.ref_transno == iAccHP.ref_transno).FirstOrDefault();

                Guid _index = Guid.NewGuid();

                // The description comes from the Common_Acc_Trans.FeeIdr format with custname, or
                // becomes "VOID FEE IDR " plus custname when IsVoid is set. It is the same for
                // every iteration.
                accountname = string.Format(Common_Acc_Trans.FeeIdr, custname);
                if (IsVoid)
                {
                    accountname = "VOID FEE IDR " + custname;
                }

                // Example: ACCHP items with ref_transno "A" and "B", each matched in ACCHPTT,
                // yield four entries. There are two per ref_transno, all sharing one AccTrans_No,
                // and each ref_transno has its own Trans_Index.
                Account_Transaction _ac_trande1 = new Account_Transaction()
                {
                    AccTrans_No = _item.AccTrans_No,
                    MS_Account = _iAccSource.Account_Currency_From,
                    RefTrans_Code = iAccHP.ref_transno,
                    Mutation_Account = _iAccSource.Mutation_Account_From,
                    Description = accountname,
                    OfficeCode = kodeoffice,
                    Trans_TypeCode = "058",
                    MS_AccountTo_Id = _iAccSource.Account_Currency_To.Id,
                    CIFNumberFrom = _iAccSource.Account_Currency_From.CIFNumber,
                    CIFNumberTo = _iAccSource.Account_Currency_To.CIFNumber,
                    Trans_Index = _index.ToString(),
                    RefOfficeCode = kodeoffice
                };

                m_ACCTransRepository.Create(_ac_trande1);

                // The mirror leg takes the matched pairing's To account and Mutation_Account_To,
                // and swaps the counter-account and CIF numbers.
                Account_Transaction _ac_trande2 = new Account_Transaction()
                {
                    AccTrans_No = _item.AccTrans_No,
                    MS_Account = _iAccSource.Account_Currency_To,
                    RefTrans_Code = iAccHP.ref_transno,
                    Mutation_Account = _iAccSource.Mutation_Account_To,
                    Description = accountname,
                    OfficeCode = kodeoffice,
                    Trans_TypeCode = "058",
                    MS_AccountTo_Id = _iAccSource.Account_Currency_From.Id,
                    CIFNumberFrom = _iAccSource.Account_Currency_To.CIFNumber,
                    CIFNumberTo = _iAccSource.Account_Currency_From.CIFNumber,
                    Trans_Index = _index.ToString(),
                    RefOfficeCode = kodeoffice
                };
                m_ACCTransRepository.Create(_ac_trande2);

            }

            // The single Commit covers the entries for all matched ref_transno values.
            _unitOfWork.Commit();

        }


        /// <summary>
        /// Has the same lookup-and-mirror structure as Trx_Fee, but uses trans type
        /// FeeBarterExecution_IDR and has no void variant.
        /// </summary>
        public void Trx_Fee_Barter_Execution(
            List<Pairing_Master_Account> ACCHP, List<Pairing_Master_Account> ACCHPTT
            , string custname
            , string trxcode
            , string kodeoffice)
        {

            Guid _idbook = Guid.NewGuid();
            Book_AccTrans_No _item = m_BookAccTransService.CreateNewBookTransNo(trxcode, _idbook);

            var _unitOfWork = m_unitOfWorkFactory.Create();

            string accountname = "";

            Pairing_Master_Account _iAccSource = new Pairing_Master_Account();


            foreach (var iAccHP in ACCHP)
            {
                _iAccSource = null;
                _iAccSource = ACCHPTT.Where(x => x.ref_transno == iAccHP.ref_transno).FirstOrDefault();

                Guid _index = Guid.NewGuid();


                // The description is formatted with the fixed codes "SGD" and "IDR" rather than
                // values from the pairings, so it is identical for every item.
                accountname = string.Format(Common_Acc_Trans.TrxFeeBarterExecution, "SGD", "IDR");


                // The source accounts again come from the ACCHPTT pairing matched on ref_transno.
                // A missing match leaves _iAccSource null and throws here.
                Account_Transaction _ac_trande1 = new Account_Transaction()
                {
                    AccTrans_No = _item.AccTrans_No,
                    MS_Account = _iAccSource.Account_Currency_From,
                    RefTrans_Code = iAccHP.ref_transno,
                    Mutation_Account = _iAccSource.Mutation_Account_From,
                    Description = accountname,
                    OfficeCode = kodeoffice,
                    Trans_TypeCode = Dalrilin.CommBus.ACCMT.DomainModel.Common_DB_Conts.newTransType.FeeBarterExecution_IDR,
                    MS_AccountTo_Id = _iAccSource.Account_Currency_To.Id,
                    CIFNumberFrom = _iAccSource.Account_Currency_From.CIFNumber,
                    CIFNumberTo = _iAccSource.Account_Currency_To.CIFNumber,
                    Trans_Index = _index.ToString(),
                    RefOfficeCode = kodeoffice
                };

                m_ACCTransRepository.Create(_ac_trande1);

                Account_Transaction _ac_trande2 = new Account_Transaction()
                {
                    AccTrans_No = _item.AccTrans_No,
                    MS_Account = _iAccSource.Account_Currency_To,
                    RefTrans_Code = iAccHP.ref_transno,
                    Mutation_Account = _iAccSource.Mutation_Account_To,
                    Description = accountname,
                    OfficeCode = kodeoffice,
                    Trans_TypeCode = Dalrilin.CommBus.ACCMT.DomainModel.Common_DB_Conts.newTransType.FeeBarterExecution_IDR,
                    MS_AccountTo_Id = _iAccSource.Account_Currency_From.Id,
                    CIFNumberFrom = _iAccSource.Account_Currency_To.CIFNumber,
                    CIFNumberTo = _iAccSource.Account_Currency_From.CIFNumber,
                    Trans_Index = _index.ToString(),
                    RefOfficeCode = kodeoffice
                };
                m_ACCTransRepository.Create(_ac_trande2);

            }

            _unitOfWork.Commit();

        }

        /// <summary>
        /// Posts only the from-leg of each matched ACCHPTT pairing, as a RemitanceBeli entry; there
        /// is no mirrored second entry. One item in ACCHP therefore yields exactly one entry.
        /// </summary>
        public void Remitance_NewOrder_Buy(
            List<Pairing_Master_Account> ACCHP, List<Pairing_Master_Account> ACCHPTT
            , string custname
            , string trxcode
            , string kodeoffice)
        {

            Guid _idbook = Guid.NewGuid();
            Book_AccTrans_No _item = m_BookAccTransService.CreateNewBookTransNo(trxcode, _idbook);

            var _unitOfWork = m_unitOfWorkFactory.Create();

            string accountname = "";

            Pairing_Master_Account _iAccSource = new Pairing_Master_Account();


            foreach (var iAccHP in ACCHP)
            {
                _iAccSource = null;
                // The ACCHP item supplies only ref_transno; the accounts and amount posted all
                // come from this matched pairing.
                _iAccSource = ACCHPTT.Where(x => x.ref_transno == iAccHP.ref_transno).FirstOrDefault();

                Guid _index = Guid.NewGuid();

                // The description combines custname, the matched From account's currency code and
                // its Mutation_Account_To. It is built before the entry, so a null match already
                // throws on this line.
                accountname = string.Format(Common_Acc_Trans.Remitance_NewOrderBuy_Desc, custname, _iAccSource.Account_Currency_From.Currency_Code, _iAccSource.Mutation_Account_To);


                // Trans_Index is still set from a per-item Guid even though no second leg shares
                // it.
                Account_Transaction _ac_trande1 = new Account_Transaction()
                {
                    AccTrans_No = _item.AccTrans_No,
                    MS_Account = _iAccSource.Account_Currency_From,
                    RefTrans_Code = iAccHP.ref_transno,
                    Mutation_Account = _iAccSource.Mutation_Account_From,
                    Description = accountname,
                    OfficeCode = kodeoffice,
                    Trans_TypeCode = Dalrilin.CommBus.ACCMT.DomainModel.Common_DB_Conts.newTransType.RemitanceBeli,
                    MS_AccountTo_Id = _iAccSource.Account_Currency_To.Id,
                    CIFNumberFrom = _iAccSource.Account_Currency_From.CIFNumber,
                    CIFNumberTo = _iAccSource.Account_Currency_To.CIFNumber,
                    Trans_Index = _index.ToString(),
                    RefOfficeCode = kodeoffice
                };

                m_ACCTransRepository.Create(_ac_trande1);

            }

            // Commit runs once after all items, so either every from-leg reaches Commit or none
            // does.
            _unitOfWork.Commit();

        }

        /// <summary>
        /// Writes four RemitanceBeli entries per ACCHP item. The first two come from the ACCHP
        /// pairing itself and carry a sell-style description. The last two come from the matched
        /// ACCHPTT pairing and carry a buy-style description. Two items therefore produce eight
        /// entries under one booking number.
        /// </summary>
        public void Remitance_NewOrder_Buy_Agent(
            List<Pairing_Master_Account> ACCHP, List<Pairing_Master_Account> ACCHPTT
            , string custname
            , string trxcode
            , string kodeoffice)
        {

            Guid _idbook = Guid.NewGuid();
            Book_AccTrans_No _item = m_BookAccTransService.CreateNewBookTransNo(trxcode, _idbook);

            var _unitOfWork = m_unitOfWorkFactory.Create();

            string accountname = "";

            Pairing_Master_Account _iAccSource = new Pairing_Master_Account();


            foreach (var iAccHP in ACCHP)
            {
                _iAccSource = null;
                _iAccSource = ACCHPTT.Where(x => x.ref_transno == iAccHP.ref_transno).FirstOrDefault();

                // The sell description uses the matched pairing's currency code and
                // Mutation_Account_To, plus the ACCHP item's own Mutation_Account_From. This line
                // needs a non-null match even though the first two entries use only iAccHP.
                accountname = string.Format(Common_Acc_Trans.InternationalAgent_SellTTBase_Desc, custname, _iAccSource.Account_Currency_From.Currency_Code, _iAccSource.Mutation_Account_To, iAccHP.Mutation_Account_From);
                Guid _index = Guid.NewGuid();



                // The first two entries set neither MS_AccountTo_Id, the CIF numbers, Trans_Index
                // nor RefOfficeCode, so they are not linked by a shared index like the pairs
                // elsewhere in this class.
                Account_Transaction _ac_trande1 = new Account_Transaction()
                {
                    AccTrans_No = _item.AccTrans_No,
                    MS_Account = iAccHP.Account_Currency_From,
                    RefTrans_Code = iAccHP.ref_transno,
                    Mutation_Account = iAccHP.Mutation_Account_From,
                    Description = accountname,
                    OfficeCode = kodeoffice,
                    Trans_TypeCode = Dalrilin.CommBus.ACCMT.DomainModel.Common_DB_Conts.newTransType.RemitanceBeli,
                };

                m_ACCTransRepository.Create(_ac_trande1);

                Account_Transaction _ac_trande2 = new Account_Transaction()
                {
                    AccTrans_No = _item.AccTrans_No,
                    MS_Account = iAccHP.Account_Currency_To,
                    RefTrans_Code = iAccHP.ref_transno,
                    Mutation_Account = iAccHP.Mutation_Account_To,
                    Description = accountname,
                    OfficeCode = kodeoffice,
                    Trans_TypeCode = Dalrilin.CommBus.ACCMT.DomainModel.Common_DB_Conts.newTransType.RemitanceBeli,
                };

                m_ACCTransRepository.Create(_ac_trande2);


                // accountname is overwritten before the third entry, so the first two entries keep
                // the sell text and the last two get the buy text.
                accountname = string.Format(Common_Acc_Trans.InternationalAgent_BuyTTBase_Desc, custname, _iAccSource.Account_Currency_From.Currency_Code, _iAccSource.Mutation_Account_To);

                // The third and fourth entries form a normal mirrored pair from the matched
                // ACCHPTT pairing and share the Trans_Index created above. Neither sets
                // RefOfficeCode.
                Account_Transaction _ac_trande3 = new Account_Transaction()
                {
                    AccTrans_No = _item.AccTrans_No,
                    MS_Account = _iAccSource.Account_Currency_From,
                    RefTrans_Code = iAccHP.ref_transno,
                    Mutation_Account = _iAccSource.Mutation_Account_From,
                    Description = accountname,
                    OfficeCode = kodeoffice,
                    Trans_TypeCode = Dalrilin.CommBus.ACCMT.DomainModel.Common_DB_Conts.newTransType.RemitanceBeli,
                    MS_AccountTo_Id = _iAccSource.Account_Currency_To.Id,
                    CIFNumberFrom = _iAccSource.Account_Currency_From.CIFNumber,
                    CIFNumberTo = _iAccSource.Account_Currency_To.CIFNumber,
                    Trans_Index = _index.ToString()
                };

                m_ACCTransRepository.Create(_ac_trande3);

                Account_Transaction _ac_trande4 = new Account_Transaction()
                {
                    AccTrans_No = _item.AccTrans_No,
                    MS_Account = _iAccSource.Account_Currency_To,
                    RefTrans_Code = iAccHP.ref_transno,
                    Mutation_Account = _iAccSource.Mutation_Account_To,
                    Description = accountname,
                    OfficeCode = kodeoffice,
                    Trans_TypeCode = Dalrilin.CommBus.ACCMT.DomainModel.Common_DB_Conts.newTransType.RemitanceBeli,
                    MS_AccountTo_Id = _iAccSource.Account_Currency_From.Id,
                    CIFNumberFrom = _iAccSource.Account_Currency_To.CIFNumber,
                    CIFNumberTo = _iAccSource.Account_Currency_From.CIFNumber,
                    Trans_Index = _index.ToString()
                };

                m_ACCTransRepository.Create(_ac_trande4);
            }

            // One Commit covers all four entries of every item.
            _unitOfWork.Commit();

        }
    }

}
