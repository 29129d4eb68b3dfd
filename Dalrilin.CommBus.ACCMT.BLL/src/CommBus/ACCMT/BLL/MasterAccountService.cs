/*
 * Finds or creates per-customer master accounts for a fixed account type code and currency, each
 * with a seed sub-account, and also offers plain lookups and paging over master accounts. Each
 * GetMasterAccountFor method queries the repository by CIF number, currency and a hard-coded type
 * code from "001" to "005". It builds a new Master_Account only when none is found, so repeated
 * calls for the same customer and currency return the same account. New accounts start at zero
 * balance, carry a preview code of the form CIF-type-currency-subcode, and are saved together with
 * their sub-accounts through a unit of work from the injected factory. IsAccCodeAvailable checks
 * preview codes for uniqueness, and ValidateAccCreateNoRef turns a clash into a business
 * validation exception.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using LangResource;
using Unity;
using Dalrilin.BLL;
using Dalrilin.CommBus.ACCMT.BLL.Interface;
using Dalrilin.CommBus.ACCMT.DAL.Interface;
using Dalrilin.CommBus.ACCMT.DomainModel;
using Dalrilin.DAL.Interface.UnitOfWork;
using Dalrilin.DomainModel;
using Dalrilin.Exception;

namespace Dalrilin.CommBus.ACCMT.BLL
{
    public class MasterAccountService : PagingService, IMasterAccountService
    {
        private readonly IMasterAccountRepository m_ACCRepository;
        /// <summary>
        /// Resolved through the Unity named registration "ACCMTContextUoW"; every write path
        /// creates its own unit of work from it and commits it.
        /// </summary>
        private readonly IUnitOfWorkFactory m_unitOfWorkFactory;
        private readonly ICIFRegisterRepository m_CIFRegRepository;
        private readonly ISubAccountTypeRepository m_SubbAccRepository;
        private readonly IAccountTypeRepository m_AccTypeRepository;

        public MasterAccountService(IMasterAccountRepository AccRepository,
            [Dependency("ACCMTContextUoW")] IUnitOfWorkFactory unitOfWorkFactory,
            ICIFRegisterRepository CIFRegRepository,
            ISubAccountTypeRepository _SubAccRepository,
            IAccountTypeRepository _AccTypeRepository
        )
        {
            m_ACCRepository = AccRepository;
            m_unitOfWorkFactory = unitOfWorkFactory;
            m_CIFRegRepository = CIFRegRepository;
            m_SubbAccRepository = _SubAccRepository;
            m_AccTypeRepository = _AccTypeRepository;
        }

        public PagerModel GetAccList(PagerDataRequest request)
        {
            // The repository supplies the query and the inherited PagingService.GetPageList shapes
            // it into a page according to request.
            return GetPageList(request, m_ACCRepository.GetAccList());
        }

        public IList<Master_Account> GetAccAllList()
        {
            // ToList builds a new list on each call, so callers can change the result without
            // affecting the repository sequence.
            return m_ACCRepository.GetAccAllList().ToList();
        }

        public Master_Account GetMasterAccountById(long Id)
        {
            return this.m_ACCRepository.FindById(Id);
        }

        public Master_Account GetMasterAccountIncludeRelationsById(long Id)
        {
            return this.m_ACCRepository.FindByIdIncludeRelations(Id);
        }

        public IList<Master_Account> GetMasterAccountBy_CIF(string CIFNo)
        {
            return this.m_ACCRepository.GetAccListByCIF(CIFNo);
        }

        public Master_Account GetMasterAccountForBankNote(CIF_Register CIFReg, string CurrCode, string SubAccCode, int _RefType)
        {

            // Looks up an existing account under type code "001"; SubAccCode and _RefType are used
            // only when a new account has to be created.
            var Acc = m_ACCRepository.GetAccForAccountType(CIFReg.CIF_Number, CurrCode, "001");
            if (Acc == null)
            {

                // The type is loaded only on the create path, and its Name feeds both the master
                // and the sub-account names, so type "001" must exist or this path fails on null.
                var AccType = m_AccTypeRepository.GetAccTypeByCode("001");
                Acc = new Master_Account();
                Acc.CIFNumber = CIFReg.CIF_Number;
                Acc.Cif_Reg = CIFReg;
                Acc.System_Balance = 0;
                Acc.Currency_Code = CurrCode;
                Acc.RefType = _RefType;
                Acc.Acc_Type = AccType;
                Acc.Name = AccType.Name;
                // Example: CIF "C100", currency "USD" and sub code "000" give the preview
                // "C100-001-USD-000".
                Acc.Account_Code_Preview = string.Format("{0}-{1}-{2}-{3}", CIFReg.CIF_Number, "001", CurrCode, SubAccCode);

                // The unit of work spans both Create calls and is committed after the sub-account,
                // so the master account and its first sub-account are written in one commit; an
                // existing account returns with no write at all.
                var AccUOW = m_unitOfWorkFactory.Create();
                m_ACCRepository.Create(Acc);
                // The seed sub-account takes the caller's SubAccCode, a zero balance and a name
                // such as "System <type name> Account".
                var _SubAcc = new SubAccount_Type()
                {
                    SubAccType_Code = SubAccCode,
                    Master_Account = Acc,
                    Name = "System " + AccType.Name + " Account",
                    Balance = 0
                };

                m_SubbAccRepository.Create(_SubAcc);
                AccUOW.Commit();
            }

            return Acc;

        }

        /// <summary>
        /// Same find-or-create flow as GetMasterAccountForBankNote, with account type code "002".
        /// </summary>
        public Master_Account GetMasterAccountForTT(CIF_Register CIFReg, string CurrCode, string SubAccCode, int _RefType)
        {
            var Acc = m_ACCRepository.GetAccForAccountType(CIFReg.CIF_Number, CurrCode, "002");
            if (Acc == null)
            {

                var AccType = m_AccTypeRepository.GetAccTypeByCode("002");
                Acc = new Master_Account();
                Acc.CIFNumber = CIFReg.CIF_Number;
                Acc.Cif_Reg = CIFReg;
                Acc.System_Balance = 0;
                Acc.Currency_Code = CurrCode;
                Acc.RefType = _RefType;
                Acc.Acc_Type = AccType;
                Acc.Name = AccType.Name;
                Acc.Account_Code_Preview = string.Format("{0}-{1}-{2}-{3}", CIFReg.CIF_Number, "002", CurrCode, SubAccCode);

                var AccUOW = m_unitOfWorkFactory.Create();
                m_ACCRepository.Create(Acc);
                var _SubAcc = new SubAccount_Type()
                {
                    SubAccType_Code = SubAccCode,
                    Master_Account = Acc,
                    Name = "System " + AccType.Name + " Account",
                    Balance = 0
                };

                m_SubbAccRepository.Create(_SubAcc);
                AccUOW.Commit();
            }

            return Acc;

        }

        /// <summary>
        /// Same find-or-create flow as GetMasterAccountForBankNote, with account type code "003".
        /// </summary>
        public Master_Account GetMasterAccountForHutangPiutang(CIF_Register CIFReg, string CurrCode, string SubAccCode, int _RefType)
        {
            var Acc = m_ACCRepository.GetAccForAccountType(CIFReg.CIF_Number, CurrCode, "003");
            if (Acc == null)
            {

                var AccType = m_AccTypeRepository.GetAccTypeByCode("003");
                Acc = new Master_Account();
                Acc.CIFNumber = CIFReg.CIF_Number;
                Acc.Cif_Reg = CIFReg;
                Acc.System_Balance = 0;
                Acc.Currency_Code = CurrCode;
                Acc.RefType = _RefType;
                Acc.Acc_Type = AccType;
                Acc.Name = AccType.Name;
                Acc.Account_Code_Preview = string.Format("{0}-{1}-{2}-{3}", CIFReg.CIF_Number, "003", CurrCode, SubAccCode);

                var AccUOW = m_unitOfWorkFactory.Create();
                m_ACCRepository.Create(Acc);
                var _SubAcc = new SubAccount_Type()
                {
                    SubAccType_Code = SubAccCode,
                    Master_Account = Acc,
                    Name = "System " + AccType.Name + " Account",
                    Balance = 0
                };

                m_SubbAccRepository.Create(_SubAcc);
                AccUOW.Commit();
            }

            return Acc;

        }

        /// <summary>
        /// Unlike the other variants, this one opens the unit of work and loads type "004" before
        /// branching, because both the create path and the existing-account path may add
        /// sub-accounts; it commits at the end in every case, even when nothing was added.
        /// </summary>
        public Master_Account GetMasterAccountForBankAccounts(CIF_Register CIFReg, string CurrCode, string SubAccCode, int _RefType, string AccNo, long? ref_AccId)
        {
            var AccUOW = m_unitOfWorkFactory.Create();
            var Acc = m_ACCRepository.GetAccForAccountType(CIFReg.CIF_Number, CurrCode, "004");
            var AccType = m_AccTypeRepository.GetAccTypeByCode("004");

            if (Acc == null)
            {
                Acc = new Master_Account();
                Acc.CIFNumber = CIFReg.CIF_Number;
                Acc.Cif_Reg = CIFReg;
                Acc.System_Balance = 0;
                Acc.Currency_Code = CurrCode;
                Acc.RefType = _RefType;
                Acc.Acc_Type = AccType;
                Acc.Name = AccType.Name;
                Acc.Account_Code_Preview = string.Format("{0}-{1}-{2}-{3}", CIFReg.CIF_Number, "004", CurrCode, SubAccCode);

                // Sub code "999" is kept out of the preview: its last part becomes "000", e.g.
                // "C100-004-USD-000".
                if (SubAccCode == "999" )
                {
                    Acc.Account_Code_Preview = string.Format("{0}-{1}-{2}-{3}", CIFReg.CIF_Number, "004", CurrCode, "000");
                }
                
                m_ACCRepository.Create(Acc);
                var _SubAcc = new SubAccount_Type()
                {
                    SubAccType_Code = SubAccCode,
                    Master_Account = Acc,
                    Name = "System " + AccType.Name + " Account",
                    Balance = 0
                };

                // The seed sub-account for "999" gets a fixed remittance name instead of the
                // generated system name.
                if (SubAccCode == "999")
                {
                    _SubAcc.Name = "Remitance Bank Account";
                }

                m_SubbAccRepository.Create(_SubAcc);

                // A non-empty AccNo adds a second sub-account tied to that bank account number;
                // ref_AccId must then have a value, since Nullable.Value throws
                // InvalidOperationException when it is empty.
                if (AccNo != "")
                {
                    var _SubAcc2 = new SubAccount_Type()
                    {
                        SubAccType_Code = "001",
                        Master_Account = Acc,
                        Name = AccType.Name + " - Account " + AccNo,
                        RefId = ref_AccId.Value,
                        AccNo = AccNo,
                        Balance = 0
                    };

                    // With SubAccCode "999" both new sub-accounts carry code "999" and differ only
                    // in name, AccNo and RefId; otherwise the second one uses code "001".
                    if (SubAccCode == "999")
                    {
                        _SubAcc2.SubAccType_Code = SubAccCode;
                        _SubAcc2.Name = "Remitance Bank Account - Account : " + AccNo ;
                    }


                    m_SubbAccRepository.Create(_SubAcc2);
                }

            }
            else
            {

                // On an existing account, a sub-account is added only when none already holds this
                // AccNo, so repeated calls with the same number add nothing.
                if (AccNo != "")
                {
                    var _SubAcc3 = Acc.SubAccountTypes.Where(x => x.AccNo == AccNo).FirstOrDefault();
                    if (_SubAcc3 == null)
                    {

                        // Takes the sub-account with the highest code, leaving out code "000" when
                        // SubAccCode is not "000". Codes compare as strings, which matches numeric
                        // order only while they are zero-padded to the same width.
                        var _SubAcc4 = Acc.SubAccountTypes.OrderByDescending(x => x.SubAccType_Code).FirstOrDefault();
                        if (SubAccCode != "000")
                        {
                            _SubAcc4 = Acc.SubAccountTypes.Where(x => x.SubAccType_Code != "000").OrderByDescending(x => x.SubAccType_Code).FirstOrDefault();
                        }

                        // int.Parse requires the chosen code to be numeric, or it throws
                        // FormatException. With SubAccCode "000", a highest code of "002" gives 3,
                        // padded below to "003".
                        var iSubAccCode = (_SubAcc4 != null) ? int.Parse(_SubAcc4.SubAccType_Code) + 1 : 1;
                        if (SubAccCode != "000")
                        {
                            iSubAccCode = int.Parse("000");
                        }

                        // When the account has no sub-accounts yet, the new code is "000" whatever
                        // was computed above.
                        var _SubAccCode = (_SubAcc4 != null) ? iSubAccCode.ToString().PadLeft(3, '0') : "000";
                        var _SubAcc2 = new SubAccount_Type()
                        {
                            SubAccType_Code = _SubAccCode,
                            Master_Account = Acc,
                            Name = AccType.Name + " - Account " + AccNo,
                            RefId = ref_AccId.Value,
                            AccNo = AccNo,                   
                            Balance = 0
                        };

                        // For any SubAccCode other than "000", the caller's code replaces the
                        // computed one and the remittance name is used.
                        if (SubAccCode != "000")
                        {
                            _SubAcc2.Name = "Remitance Bank Account - Account : " + AccNo;
                            _SubAcc2.SubAccType_Code = SubAccCode;
                        }

                        m_SubbAccRepository.Create(_SubAcc2);
                    }
                }
            }

            AccUOW.Commit();

            return Acc;

        }

        public Master_Account GetMasterAccountForHutangPiutangTT(CIF_Register CIFReg, string CurrCode, string SubAccCode, int _RefType)
        {
            var Acc = m_ACCRepository.GetAccForAccountType(CIFReg.CIF_Number, CurrCode, "005");
            if (Acc == null)
            {

                var AccType = m_AccTypeRepository.GetAccTypeByCode("005");
                Acc = new Master_Account();
                Acc.CIFNumber = CIFReg.CIF_Number;
                Acc.Cif_Reg = CIFReg;
                Acc.System_Balance = 0;
                Acc.Currency_Code = CurrCode;
                Acc.RefType = _RefType;
                Acc.Acc_Type = AccType;
                Acc.Name = AccType.Name;
                Acc.Account_Code_Preview = string.Format("{0}-{1}-{2}-{3}", CIFReg.CIF_Number, "005", CurrCode, SubAccCode);

                var AccUOW = m_unitOfWorkFactory.Create();
                m_ACCRepository.Create(Acc);
                var _SubAcc = new SubAccount_Type()
                {
                    SubAccType_Code = SubAccCode,
                    Master_Account = Acc,
                    Name = "System " + AccType.Name + " Account",
                    Balance = 0
                };

                m_SubbAccRepository.Create(_SubAcc);
                AccUOW.Commit();
            }

            return Acc;

        }

        /// <summary>
        /// Builds a one-entry validation result bound to the "Account" member with the
        /// AccTypeCreateModel_AlreadyExist resource text, and throws through ExceptionHandling when
        /// the preview code is taken.
        /// </summary>
        private void ValidateAccCreateNoRef(Master_Account _Acc)
        {
            var ValidResult = new List<System.ComponentModel.DataAnnotations.ValidationResult>();

            if (!IsAccCodeAvailable(_Acc))
            {
                ValidResult.Add(new System.ComponentModel.DataAnnotations.ValidationResult(Resources.AccTypeCreateModel_AlreadyExist, new[] { "Account" }));
                throw ExceptionHandling.HandleBusinessValidation(ValidResult);
            }
        }

        public bool IsAccCodeAvailable(Master_Account _Acc)
        {

            // Checks for an exact Account_Code_Preview match; any existing row counts, including
            // one that is _Acc itself once stored, so the method then returns false.
            var account = this.m_ACCRepository.FindAll(w => w.Account_Code_Preview == _Acc.Account_Code_Preview).FirstOrDefault();

            if (account != null)
            {
                return false;
            }
            return true;
        }

    }
}
