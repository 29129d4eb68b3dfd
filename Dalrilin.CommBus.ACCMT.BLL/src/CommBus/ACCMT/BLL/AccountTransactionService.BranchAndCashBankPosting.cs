/*
 * Posts paired ledger rows for foreign-currency exchange, branch balancing and cash/bank
 * transfers, and reverses postings by transaction code. Each posting method reserves an
 * AccTrans_No through m_BookAccTransService, opens a unit of work, builds mirrored From/To
 * Account_Transaction rows from a Pairing_Master_Account, hands each row to
 * m_ACCTransRepository.Create, and then commits. Rows of one pair share a Trans_Index GUID; a
 * second pair inside the same call gets a fresh GUID but keeps the same AccTrans_No. The From and
 * To rows mirror each other: each points at the other side's account id and CIF number. Trans_Void
 * re-posts every row of a transaction code with its mutation negated.
 */
using Unity;
using Dalrilin.BLL;
using Dalrilin.CommBus.ACCMT.BLL.Interface;
using Dalrilin.CommBus.ACCMT.DAL.Interface;
using Dalrilin.CommBus.ACCMT.DomainModel;
using Dalrilin.DAL.Interface.UnitOfWork;
using System;
using System.Collections;
using System.Collections.Generic;

namespace Dalrilin.CommBus.ACCMT.BLL
{
    public partial class AccountTransactionService : PagingService, IAccountTransService
    {
        /// <summary>
        /// Posts one exchange as a mirrored pair of rows on the pairing's From and To currency
        /// accounts, both under one booking number and one Trans_Index. AccHPIDR and both of its
        /// currency accounts must be non-null, because their Id and CIFNumber are read directly.
        /// </summary>
        public void Trans_PenyerahanNPenerimaanValas(Pairing_Master_Account AccHPIDR, string namaoffice, string namacust, string trxcode, string kodeOffice, string TipeTrans)
        {
            // A fresh GUID is passed with trxcode to get the booking record, and its AccTrans_No
            // stamps both rows. The booking is requested before the unit of work is opened.
            var BookingTrans_No = Guid.NewGuid();
            Book_AccTrans_No obAccTransNo = m_BookAccTransService.CreateNewBookTransNo(trxcode, BookingTrans_No);
            var uofw = m_unitOfWorkFactory.Create();

            // The sell description is the default and is replaced only when TipeTrans is exactly
            // "001". Any other code, including null, keeps the sell wording.
            string keterangan = string.Format(Common_Acc_Trans.WeSellHPIDR_Desc, namaoffice, namacust);
            //If Beli
            if (TipeTrans == "001")
                keterangan = string.Format(Common_Acc_Trans.WeBuyHPIDR_Desc, namaoffice, namacust);

            // One GUID, stored as a string, links the two legs. Both rows must carry the same
            // value to be read as one pair.
            var CurBatchTransIndex = Guid.NewGuid();
            //Debet Account TELLERFCY
            var accTrans1 = new Account_Transaction()
            {
                AccTrans_No = obAccTransNo.AccTrans_No,
                MS_Account = AccHPIDR.Account_Currency_From,
                RefTrans_Code = trxcode,
                Mutation_Account = AccHPIDR.Mutation_Account_From,
                Description = keterangan,
                OfficeCode = kodeOffice,
                Trans_TypeCode = TipeTrans,//000=JualVALAS,001=BeliVALAS
                MS_AccountTo_Id = AccHPIDR.Account_Currency_To.Id,
                CIFNumberFrom = AccHPIDR.Account_Currency_From.CIFNumber,
                CIFNumberTo = AccHPIDR.Account_Currency_To.CIFNumber,
                Trans_Index = CurBatchTransIndex.ToString(),
                RefOfficeCode = kodeOffice
            };
            // The From row books Mutation_Account_From on Account_Currency_From and names
            // Account_Currency_To as its counterpart.
            m_ACCTransRepository.Create(accTrans1);
            //Crebet Account TELLERIDR
            var accTrans2 = new Account_Transaction()
            {
                AccTrans_No = obAccTransNo.AccTrans_No,
                MS_Account = AccHPIDR.Account_Currency_To,
                RefTrans_Code = trxcode,
                Mutation_Account = AccHPIDR.Mutation_Account_To,
                Description = keterangan,
                OfficeCode = kodeOffice,
                Trans_TypeCode = TipeTrans,//000=JualVALAS,001=BeliVALAS
                MS_AccountTo_Id = AccHPIDR.Account_Currency_From.Id,
                CIFNumberFrom = AccHPIDR.Account_Currency_To.CIFNumber,
                CIFNumberTo = AccHPIDR.Account_Currency_From.CIFNumber,
                Trans_Index = CurBatchTransIndex.ToString(),
                RefOfficeCode = kodeOffice
            };
            // The To row swaps every From/To field of the first row and books Mutation_Account_To.
            m_ACCTransRepository.Create(accTrans2);

            // Both creates become durable only at this commit; nothing is committed if an
            // exception is thrown before it.
            uofw.Commit();
        }

        /// <summary>
        /// Posts a balancing pair on the From/To accounts when the From account type is GL ("001")
        /// or SubGL ("004"), then always posts a second pair on the PMSAccHP accounts. Afterwards
        /// it rewrites DtmCrt on every posted row to tgl_Adjustment. PMSAccHP must be non-null.
        /// SubAcc and SubAccDef are read only in the SubGL case, so only that case needs them.
        /// </summary>
        public void Trans_BranchBalancing(Pairing_Master_Account PMSAcc, Pairing_Master_Account PMSAccHP, string trxcode, string currCode,
        DateTime tgl_Adjustment, SubAccount_Type SubAcc, SubAccount_Type SubAccDef, string officeCode)
        {
            var BookingTrans_No = Guid.NewGuid();
            Book_AccTrans_No obAccTransNo = m_BookAccTransService.CreateNewBookTransNo(trxcode, BookingTrans_No);
            string keterangan = null;
            var uofw = m_unitOfWorkFactory.Create();
            // These default objects act as placeholders when the type code is neither "001" nor
            // "004". In that case they are never passed to Create, and the update step below skips
            // them.
            Account_Transaction accTrans1 = new Account_Transaction();
            Account_Transaction accTrans2 = new Account_Transaction();

            // Only the From account's type decides the branch. The To account's type is not
            // checked here.
            var accTypeFCY = PMSAcc.Account_Currency_From.Acc_Type;
            var CurBatchTransIndex = Guid.NewGuid();
            //KALO FCY (GL/SubGL) 
            if (accTypeFCY.AccType_Code == "001") //GL
            {
                // In the GL case the description names the account type itself. Both rows get
                // SubAccType_Id 0, with Status 1 on the From row and 4 on the To row.
                keterangan = string.Format(Common_Acc_Trans.Office_Balancing_Desc, accTypeFCY.Name, PMSAcc.Account_Currency_From.Cif_Reg.Name, PMSAcc.Account_Currency_To.Cif_Reg.Name);

                //Debet di neraca office masing2 cabang
                accTrans1 = new Account_Transaction()
                {
                    AccTrans_No = obAccTransNo.AccTrans_No,
                    MS_Account = PMSAcc.Account_Currency_From,
                    MS_AccountTo_Id = PMSAcc.Account_Currency_To.Id,
                    RefTrans_Code = trxcode,
                    CIFNumberFrom = PMSAcc.Account_Currency_From.CIFNumber,
                    CIFNumberTo = PMSAcc.Account_Currency_To.CIFNumber,
                    Mutation_Account = PMSAcc.Mutation_Account_From,
                    Description = keterangan,
                    SubAccType_Id = 0,
                    Status = 1,
                    OfficeCode = officeCode,
                    Trans_TypeCode = "013",
                    Trans_Index = CurBatchTransIndex.ToString()

                };
                m_ACCTransRepository.Create(accTrans1);

                //Crebet di neraca office  masing2 cabang
                accTrans2 = new Account_Transaction()
                {
                    AccTrans_No = obAccTransNo.AccTrans_No,
                    MS_Account = PMSAcc.Account_Currency_To,
                    MS_AccountTo_Id = PMSAcc.Account_Currency_From.Id,
                    RefTrans_Code = trxcode,
                    CIFNumberFrom = PMSAcc.Account_Currency_To.CIFNumber,
                    CIFNumberTo = PMSAcc.Account_Currency_From.CIFNumber,
                    Mutation_Account = PMSAcc.Mutation_Account_To,
                    Description = keterangan,
                    SubAccType_Id = 0,
                    Status = 4,
                    OfficeCode = officeCode,
                    Trans_TypeCode = "013",
                    Trans_Index = CurBatchTransIndex.ToString()
                };
                m_ACCTransRepository.Create(accTrans2);
            }
            else if (accTypeFCY.AccType_Code == "004") //SUBGL
            {
                // In the SubGL case the description names SubAcc instead of the account type. The
                // From row is tagged with SubAcc.Id and the To row with SubAccDef.Id, and both
                // rows have Status 0.
                keterangan = string.Format(Common_Acc_Trans.Office_Balancing_Desc, SubAcc.Name, PMSAcc.Account_Currency_From.Cif_Reg.Name, PMSAcc.Account_Currency_To.Cif_Reg.Name);

                //Debet diBukuBesar SubGL di neraca office masing2 cabang
                accTrans1 = new Account_Transaction()
                {
                    AccTrans_No = obAccTransNo.AccTrans_No,
                    MS_Account = PMSAcc.Account_Currency_From,
                    MS_AccountTo_Id = PMSAcc.Account_Currency_To.Id,
                    RefTrans_Code = trxcode,
                    CIFNumberFrom = PMSAcc.Account_Currency_From.CIFNumber,
                    CIFNumberTo = PMSAcc.Account_Currency_To.CIFNumber,
                    Mutation_Account = PMSAcc.Mutation_Account_From,
                    Description = keterangan,
                    SubAccType_Id = SubAcc.Id,
                    Status = 0,
                    OfficeCode = officeCode,
                    Trans_TypeCode = "013",
                    Trans_Index = CurBatchTransIndex.ToString()

                };
                m_ACCTransRepository.Create(accTrans1);

                //Crebet diBukuBesar SUBGL di neraca office masing2 cabang
                accTrans2 = new Account_Transaction()
                {
                    AccTrans_No = obAccTransNo.AccTrans_No,
                    MS_Account = PMSAcc.Account_Currency_To,
                    MS_AccountTo_Id = PMSAcc.Account_Currency_From.Id,
                    RefTrans_Code = trxcode,
                    CIFNumberFrom = PMSAcc.Account_Currency_To.CIFNumber,
                    CIFNumberTo = PMSAcc.Account_Currency_From.CIFNumber,
                    Mutation_Account = PMSAcc.Mutation_Account_To,
                    Description = keterangan,
                    SubAccType_Id = SubAccDef.Id,
                    Status = 0,
                    OfficeCode = officeCode,
                    Trans_TypeCode = "013",
                    Trans_Index = CurBatchTransIndex.ToString()
                };
                m_ACCTransRepository.Create(accTrans2);
            }

            // The receivable/payable pair gets its own Trans_Index, so it forms a separate pair
            // from the balancing rows while keeping the same AccTrans_No.
            CurBatchTransIndex = Guid.NewGuid();
            // The rows of this pair set no SubAccType_Id or Status, so those fields keep whatever
            // defaults Account_Transaction gives them.
            keterangan = string.Format(Common_Acc_Trans.Office_HPBalancing_Desc, PMSAccHP.Account_Currency_From.Cif_Reg.Name, PMSAccHP.Account_Currency_To.Cif_Reg.Name);
            //Debet Akun HUTANGPIUTANG di neraca office masing2 cabang
            var accTrans3 = new Account_Transaction()
            {
                AccTrans_No = obAccTransNo.AccTrans_No,
                MS_Account = PMSAccHP.Account_Currency_From,
                MS_AccountTo_Id = PMSAccHP.Account_Currency_To.Id,
                RefTrans_Code = trxcode,
                CIFNumberFrom = PMSAccHP.Account_Currency_From.CIFNumber,
                CIFNumberTo = PMSAccHP.Account_Currency_To.CIFNumber,
                Mutation_Account = PMSAccHP.Mutation_Account_From,
                Description = keterangan,
                OfficeCode = officeCode,
                Trans_TypeCode = "013",
                Trans_Index = CurBatchTransIndex.ToString()
            };
            m_ACCTransRepository.Create(accTrans3);

            //Crebet Akun HUTANGPIUTANG di neraca office masing2 cabang
            var accTrans4 = new Account_Transaction()
            {
                AccTrans_No = obAccTransNo.AccTrans_No,
                MS_Account = PMSAccHP.Account_Currency_To,
                MS_AccountTo_Id = PMSAccHP.Account_Currency_From.Id,
                RefTrans_Code = trxcode,
                CIFNumberFrom = PMSAccHP.Account_Currency_To.CIFNumber,
                CIFNumberTo = PMSAccHP.Account_Currency_From.CIFNumber,
                Mutation_Account = PMSAccHP.Mutation_Account_To,
                Description = keterangan,
                OfficeCode = officeCode,
                Trans_TypeCode = "013",
                Trans_Index = CurBatchTransIndex.ToString()
            };
            m_ACCTransRepository.Create(accTrans4);

            // The first commit saves the rows. Backdating happens afterwards in a second, separate
            // unit of work, so a failure there leaves the rows saved with their original DtmCrt.
            uofw.Commit();

            // All four objects get the adjustment date, including the unused placeholders. Only
            // the rows that were actually created are passed to Update.
            accTrans1.DtmCrt = tgl_Adjustment;
            accTrans2.DtmCrt = tgl_Adjustment;
            accTrans3.DtmCrt = tgl_Adjustment;
            accTrans4.DtmCrt = tgl_Adjustment;
            uofw = m_unitOfWorkFactory.Create();
            // This is the same type test used when creating the rows, so the placeholders from the
            // top of the method never reach Update.
            if (accTypeFCY.AccType_Code == "001" || accTypeFCY.AccType_Code == "004")
            {
                m_ACCTransRepository.Update(accTrans1);
                m_ACCTransRepository.Update(accTrans2);
            }
            m_ACCTransRepository.Update(accTrans3);
            m_ACCTransRepository.Update(accTrans4);
            uofw.Commit();
        }

        /// <summary>
        /// Posts a cash/bank movement between two office balance sheets. The From account's type
        /// picks how the From row is built and the To account's type picks the To row, each by its
        /// own type code. A code other than "001", "004" or "003" on either side means that side's
        /// row is not created at all. An extra receivable/payable pair is added only when PMSAccHP
        /// is non-null. Everything is committed once at the end.
        /// </summary>
        public void Trans_CashBankPosting(Pairing_Master_Account PMSAcc,
            Pairing_Master_Account PMSAccHP, SubAccount_Type SubAccFrom, SubAccount_Type SubAccTo, string trxcode, string officeCode, string officeCodeFrom = "", string officeCodeTo = "")
        {
            var BookingTrans_No = Guid.NewGuid();
            Book_AccTrans_No obAccTransNo = m_BookAccTransService.CreateNewBookTransNo(trxcode, BookingTrans_No);
            string keterangan = null;
            var uofw = m_unitOfWorkFactory.Create();
            Account_Transaction accTrans1 = new Account_Transaction();
            Account_Transaction accTrans2 = new Account_Transaction();

            // The two type codes are tested independently. For example, a From type of "004" with
            // a To type of "001" gives a SubGL From row and a GL To row.
            var accTypeFCY = PMSAcc.Account_Currency_From.Acc_Type;
            var accTypeIDR = PMSAcc.Account_Currency_To.Acc_Type;
            var CurBatchTransIndex = Guid.NewGuid();
            //KALO FCY (GL/SubGL) 
            if (accTypeFCY.AccType_Code == "001") { //GL
                // Inside this branch the first conditional always picks accTypeFCY.Name. The
                // second picks accTypeIDR.Name for a GL To side and SubAccTo.Name otherwise, so
                // SubAccTo must be non-null unless the To type is "001".
                keterangan = string.Format(Common_Acc_Trans.CashBankPosting_Desc, accTypeFCY.AccType_Code == "001" ? accTypeFCY.Name : SubAccFrom.Name, accTypeIDR.AccType_Code == "001" ? accTypeIDR.Name : SubAccTo.Name, PMSAcc.Account_Currency_From.Cif_Reg.Name, PMSAcc.Account_Currency_To.Cif_Reg.Name);
                accTrans1 = new Account_Transaction()
                {
                    AccTrans_No = obAccTransNo.AccTrans_No, //siapin bookingtrans no
                    MS_Account = PMSAcc.Account_Currency_From,
                    MS_AccountTo_Id = PMSAcc.Account_Currency_To.Id,
                    RefTrans_Code = trxcode,
                    CIFNumberFrom = PMSAcc.Account_Currency_From.CIFNumber,
                    CIFNumberTo = PMSAcc.Account_Currency_To.CIFNumber,
                    Mutation_Account = PMSAcc.Mutation_Account_From,
                    Description = keterangan + " [Dari neraca office " + officeCodeTo + " Ke neraca office " + officeCodeFrom +"]",
                    SubAccType_Id = 0, //default
                    Status = 4, //credit
                    OfficeCode = officeCode,
                    Trans_TypeCode = "013",
                    Trans_Index = CurBatchTransIndex.ToString(),
                    RefOfficeCode = officeCodeFrom
                };

            }
            else if (accTypeFCY.AccType_Code == "004") //SubGL
            {
                // Here the From type is "004", so SubAccFrom.Name goes into the description and
                // SubAccFrom.Id goes on the row. SubAccFrom must therefore be non-null for this
                // case.
                keterangan = string.Format(Common_Acc_Trans.CashBankPosting_Desc, accTypeFCY.AccType_Code == "001" ? accTypeFCY.Name : SubAccFrom.Name, accTypeIDR.AccType_Code == "001" ? accTypeIDR.Name : SubAccTo.Name, PMSAcc.Account_Currency_From.Cif_Reg.Name, PMSAcc.Account_Currency_To.Cif_Reg.Name);
                accTrans1 = new Account_Transaction()
                {
                    AccTrans_No = obAccTransNo.AccTrans_No, //siapin bookingtrans no
                    MS_Account = PMSAcc.Account_Currency_From,
                    MS_AccountTo_Id = PMSAcc.Account_Currency_To.Id,
                    RefTrans_Code = trxcode,
                    CIFNumberFrom = PMSAcc.Account_Currency_From.CIFNumber,
                    CIFNumberTo = PMSAcc.Account_Currency_To.CIFNumber,
                    Mutation_Account = PMSAcc.Mutation_Account_From,
                    Description = keterangan + " [Dari neraca office " + officeCodeTo + " Ke neraca office " + officeCodeFrom + "]",
                    SubAccType_Id = SubAccFrom.Id,
                    Status = 0,
                    OfficeCode = officeCode,
                    Trans_TypeCode = "013",
                    Trans_Index = CurBatchTransIndex.ToString(),
                    RefOfficeCode = officeCodeFrom
                };
            }
            else if (accTypeFCY.AccType_Code == "003")
            {
                // For type "003" the description uses only the two CIF names. This row's amount
                // comes from Mutation_Account_To, and its SubAccType_Id is 0.
                keterangan = string.Format(Common_Acc_Trans.CashBankPostingHP_Desc, PMSAcc.Account_Currency_From.Cif_Reg.Name, PMSAcc.Account_Currency_To.Cif_Reg.Name);
                accTrans1 = new Account_Transaction()
                {
                    AccTrans_No = obAccTransNo.AccTrans_No, //siapin bookingtrans no
                    MS_Account = PMSAcc.Account_Currency_From,
                    MS_AccountTo_Id = PMSAcc.Account_Currency_To.Id,
                    RefTrans_Code = trxcode,
                    CIFNumberFrom = PMSAcc.Account_Currency_From.CIFNumber,
                    CIFNumberTo = PMSAcc.Account_Currency_To.CIFNumber,
                    Mutation_Account = PMSAcc.Mutation_Account_To,
                    Description = keterangan + " [Dari neraca office " + officeCodeTo + " Ke neraca office " + officeCodeFrom + "]",
                    SubAccType_Id = 0, //default
                    Status = 0,
                    OfficeCode = officeCode,
                    Trans_TypeCode = "013",
                    Trans_Index = CurBatchTransIndex.ToString(),
                    RefOfficeCode = officeCodeFrom
                };
            }
            // The From leg is created only when one of the branches above built it.
            if (accTypeFCY.AccType_Code == "001" || accTypeFCY.AccType_Code == "004" || accTypeFCY.AccType_Code == "003")
                m_ACCTransRepository.Create(accTrans1);

            //KALO IDR (GL/SubGL)
            if (accTypeIDR.AccType_Code == "001")
            {
                // The From-row suffix reads officeCodeTo then officeCodeFrom, while the To row
                // reverses that order. Each row's RefOfficeCode is set to the office named last in
                // its own suffix. With the default empty office codes, both names in the suffix
                // come out blank.
                keterangan = string.Format(Common_Acc_Trans.CashBankPosting_Desc, accTypeFCY.AccType_Code == "001" ? accTypeFCY.Name : SubAccFrom.Name, accTypeIDR.AccType_Code == "001" ? accTypeIDR.Name : SubAccTo.Name, PMSAcc.Account_Currency_From.Cif_Reg.Name, PMSAcc.Account_Currency_To.Cif_Reg.Name);
                accTrans2 = new Account_Transaction()
                {
                    AccTrans_No = obAccTransNo.AccTrans_No, //siapin bookingtrans no
                    MS_Account = PMSAcc.Account_Currency_To,
                    MS_AccountTo_Id = PMSAcc.Account_Currency_From.Id,
                    RefTrans_Code = trxcode,
                    CIFNumberFrom = PMSAcc.Account_Currency_To.CIFNumber,
                    CIFNumberTo = PMSAcc.Account_Currency_From.CIFNumber,
                    Mutation_Account = PMSAcc.Mutation_Account_To,
                    Description = keterangan + " [Dari neraca office " + officeCodeFrom + " Ke neraca office " + officeCodeTo + "]",
                    SubAccType_Id = 0, //default
                    Status = 1,
                    OfficeCode = officeCode,
                    Trans_TypeCode = "013",
                    Trans_Index = CurBatchTransIndex.ToString(),
                    RefOfficeCode = officeCodeTo
                };
            }
            else if (accTypeIDR.AccType_Code == "004")
            {
                // This builds the same description as the GL To case. The row is tagged with
                // SubAccTo.Id, so SubAccTo must be non-null when the To type is "004".
                keterangan = string.Format(Common_Acc_Trans.CashBankPosting_Desc, accTypeFCY.AccType_Code == "001" ? accTypeFCY.Name : SubAccFrom.Name, accTypeIDR.AccType_Code == "001" ? accTypeIDR.Name : SubAccTo.Name, PMSAcc.Account_Currency_From.Cif_Reg.Name, PMSAcc.Account_Currency_To.Cif_Reg.Name);
                accTrans2 = new Account_Transaction()
                {
                    AccTrans_No = obAccTransNo.AccTrans_No, //siapin bookingtrans no
                    MS_Account = PMSAcc.Account_Currency_To,
                    MS_AccountTo_Id = PMSAcc.Account_Currency_From.Id,
                    RefTrans_Code = trxcode,
                    CIFNumberFrom = PMSAcc.Account_Currency_To.CIFNumber,
                    CIFNumberTo = PMSAcc.Account_Currency_From.CIFNumber,
                    Mutation_Account = PMSAcc.Mutation_Account_To,
                    Description = keterangan + " [Dari neraca office " + officeCodeFrom + " Ke neraca office " + officeCodeTo + "]",
                    SubAccType_Id = SubAccTo.Id, //yg nggak default
                    Status = 0,
                    OfficeCode = officeCode,
                    Trans_TypeCode = "013",
                    Trans_Index = CurBatchTransIndex.ToString(),
                    RefOfficeCode = officeCodeTo
                };
            }
            else if (accTypeIDR.AccType_Code == "003")
            {
                // For type "003" on the To side, the row takes its amount from
                // Mutation_Account_From, and its SubAccType_Id is 0.
                keterangan = string.Format(Common_Acc_Trans.CashBankPostingHP_Desc, PMSAcc.Account_Currency_From.Cif_Reg.Name, PMSAcc.Account_Currency_To.Cif_Reg.Name);
                accTrans2 = new Account_Transaction()
                {
                    AccTrans_No = obAccTransNo.AccTrans_No, //siapin bookingtrans no
                    MS_Account = PMSAcc.Account_Currency_To,
                    MS_AccountTo_Id = PMSAcc.Account_Currency_From.Id,
                    RefTrans_Code = trxcode,
                    CIFNumberFrom = PMSAcc.Account_Currency_To.CIFNumber,
                    CIFNumberTo = PMSAcc.Account_Currency_From.CIFNumber,
                    Mutation_Account = PMSAcc.Mutation_Account_From,
                    Description = keterangan + " [Dari neraca office " + officeCodeFrom + " Ke neraca office " + officeCodeTo + "]",
                    SubAccType_Id = 0, //default
                    Status = 0,
                    OfficeCode = officeCode,
                    Trans_TypeCode = "013",
                    Trans_Index = CurBatchTransIndex.ToString(),
                    RefOfficeCode = officeCodeTo
                };
            }

            // Like the From leg, the To leg is created only when a branch matched.
            if (accTypeIDR.AccType_Code == "001" || accTypeIDR.AccType_Code == "004" || accTypeIDR.AccType_Code == "003")
                m_ACCTransRepository.Create(accTrans2);


            //Pos juga di HPFCY/IDR kalo HPAcc-nya ajah ada...
            if (PMSAccHP != null)
            {

                // The receivable/payable pair gets a new Trans_Index, separating it from the
                // cash/bank pair while sharing the booking number. The office suffixes and
                // RefOfficeCode follow the same From/To pattern as the first pair.
                CurBatchTransIndex = Guid.NewGuid();
                keterangan = string.Format(Common_Acc_Trans.CashBankPostingHP_Desc, PMSAccHP.Account_Currency_From.Cif_Reg.Name, PMSAccHP.Account_Currency_To.Cif_Reg.Name);
                var accTrans3 = new Account_Transaction()
                {
                    AccTrans_No = obAccTransNo.AccTrans_No, //siapin bookingtrans no
                    MS_Account = PMSAccHP.Account_Currency_From,
                    MS_AccountTo_Id = PMSAccHP.Account_Currency_To.Id,
                    RefTrans_Code = trxcode,
                    CIFNumberFrom = PMSAccHP.Account_Currency_From.CIFNumber,
                    CIFNumberTo = PMSAccHP.Account_Currency_To.CIFNumber,
                    Mutation_Account = PMSAccHP.Mutation_Account_From,
                    Description = keterangan + " [Dari neraca office " + officeCodeTo + " Ke neraca office " + officeCodeFrom + "]",
                    OfficeCode = officeCode,
                    Trans_TypeCode = "013",
                    Trans_Index = CurBatchTransIndex.ToString(),
                    RefOfficeCode = officeCodeFrom
                };
                m_ACCTransRepository.Create(accTrans3);

                var accTrans4 = new Account_Transaction()
                {
                    AccTrans_No = obAccTransNo.AccTrans_No, //siapin bookingtrans no
                    MS_Account = PMSAccHP.Account_Currency_To,
                    MS_AccountTo_Id = PMSAccHP.Account_Currency_From.Id,
                    RefTrans_Code = trxcode,
                    CIFNumberFrom = PMSAccHP.Account_Currency_To.CIFNumber,
                    CIFNumberTo = PMSAccHP.Account_Currency_From.CIFNumber,
                    Mutation_Account = PMSAccHP.Mutation_Account_To,
                    Description = keterangan + " [Dari neraca office " + officeCodeFrom + " Ke neraca office " + officeCodeTo + "]",
                    OfficeCode = officeCode,
                    Trans_TypeCode = "013",
                    Trans_Index = CurBatchTransIndex.ToString(),
                    RefOfficeCode = officeCodeTo
                };
                m_ACCTransRepository.Create(accTrans4);
            }

            // The one commit covers every row created above. If neither type matched and PMSAccHP
            // is null, it commits an empty unit of work after still reserving a booking number.
            uofw.Commit();
        }

        /// <summary>
        /// Reverses a transaction by re-posting every row found for trxcode with the opposite sign.
        /// Each re-posted row gets a new booking number, a void description and the given office as
        /// RefOfficeCode.
        /// </summary>
        public void Trans_Void(string trxcode, string UserName, string OfficeCode)
        {
            // A null result skips everything. A non-null empty result still calls
            // CreateNewBookTransNo and commits an empty unit of work.
            var accTrans = m_ACCTransRepository.GetAccTransactionsByTranCode(trxcode);
            if (accTrans != null)
            {
                var BookingTrans_No = Guid.NewGuid();
                Book_AccTrans_No obAccTransNo = m_BookAccTransService.CreateNewBookTransNo(trxcode, BookingTrans_No);
                var uofw = m_unitOfWorkFactory.Create();
                // One description, built from UserName, OfficeCode and trxcode, is shared by every
                // reversing row.
                string keterangan = string.Format(Common_Acc_Trans.VoidTrans_Desc, UserName, OfficeCode,
                    trxcode );
                foreach (var acctran in accTrans)
                {
                    // Accounts, CIF numbers, Trans_TypeCode, RefTrans_Code and Trans_Index are
                    // carried over from the fetched row unchanged. For example, a row with
                    // Mutation_Account 150000 is posted again with -150000 under the new
                    // AccTrans_No.
                    Account_Transaction tmpAccTran = acctran;
                    tmpAccTran.Mutation_Account = acctran.Mutation_Account * -1; //inputan dibalik 
                    tmpAccTran.Description = keterangan;
                    tmpAccTran.AccTrans_No = obAccTransNo.AccTrans_No;
                    tmpAccTran.RefOfficeCode = OfficeCode;
                    m_ACCTransRepository.Create(tmpAccTran);

                }
                // All reversing rows become durable together at this commit.
                uofw.Commit();
            }
        }


        /// <summary>
        /// Hands back the repository's transaction list as a non-generic IEnumerable, so callers
        /// must cast each element themselves.
        /// </summary>
        public IEnumerable GetAllTransactionList()
        {
            return m_ACCTransRepository.GetAccTransactionsList();
        }
    }
}
