/*
 * Manages CIF register records, each numbered per counterparty with a seven-digit zero-padded
 * string. Each record hangs off a counterparty that is resolved from a type code and a
 * counterparty code. CreateCIFReg validates a record, derives the next number through
 * GetNewCIFReg, steps past numbers already used, saves it and commits a unit of work. The
 * Get...CIFReq methods look a record up by reference id or starting number and add one through the
 * repository only when none is found, without opening or committing a unit of work themselves.
 * Most other methods pass queries to the repositories, first turning type codes into ids where
 * needed.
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

    /// <summary>
    /// Business service for CIF registers; paging comes from the inherited PagingService, and every
    /// read or write goes through the three repositories and the unit-of-work factory held below.
    /// </summary>
    public class CIFRegisterService : PagingService, ICIFRegisterService
    {

        /// <summary>
        /// Reads and writes CIF_Register rows; every lookup, creation and update in this class goes
        /// through it.
        /// </summary>
        private readonly ICIFRegisterRepository m_CIFRegRepository;
        /// <summary>
        /// Resolves counterparties by type code plus counterparty code, by id, or as the
        /// head-office counterparty.
        /// </summary>
        private readonly ICounterPartRepository m_CPRepository;
        /// <summary>
        /// Turns counterparty type codes into type ids for the list queries and Sync_CIFName.
        /// </summary>
        private readonly ICounterPartTypeRepository m_CPTypeRepository;
        /// <summary>
        /// Supplies the unit of work that CreateCIFReg, UpdateCIFReg and Sync_CIFName commit; the
        /// Get...CIFReq methods never use it.
        /// </summary>
        private readonly IUnitOfWorkFactory m_unitOfWorkFactory;

        /// <summary>
        /// The unit-of-work factory is injected by Unity under the named registration
        /// "ACCMTContextUoW", so it must be registered under that exact name.
        /// </summary>
        public CIFRegisterService(ICIFRegisterRepository CIFRegisterRepository
            , ICounterPartRepository CPRepository
            , ICounterPartTypeRepository _CPTypeRepository
            , [Dependency("ACCMTContextUoW")] IUnitOfWorkFactory unitOfWorkFactory)
        {
            m_CIFRegRepository = CIFRegisterRepository;
            m_unitOfWorkFactory = unitOfWorkFactory;
            m_CPRepository = CPRepository;
            m_CPTypeRepository = _CPTypeRepository;
        }

        public PagerModel GetCIFRegisterList(PagerDataRequest request)
        {
            // The repository's full CIF list is handed to the inherited GetPageList together with
            // the paging request.
            return GetPageList(request, m_CIFRegRepository.GetCIFRegList());
        }

        public IList<CIF_Register> GetCIFRegisterAllList()
        {
            return m_CIFRegRepository.GetCIFRegAllList().ToList();
        }

        public CIF_Register GetCIFReg(long id)
        {
            return m_CIFRegRepository.FindById(id);
        }

        public void CreateCIFReg(CIF_Register _CIFReg, string Kode_CP, string CP_Type_Code)
        {
            // Only a non-empty counterparty code triggers a lookup that overwrites
            // Counter_Part_Id; an empty string keeps whatever id the caller already set.
            if (Kode_CP != "")
            {
                Counter_Part CP = m_CPRepository.GetCounterPartManualByCode(CP_Type_Code, Kode_CP);
                _CIFReg.Counter_Part_Id = CP.Id;
            }

            // The unit of work is opened before validation, so a validation exception leaves it
            // uncommitted.
            var uow = m_unitOfWorkFactory.Create();

            // Validation reads CIF_Number before a new number is assigned just below, so it checks
            // the number the caller passed in.
            ValidateCIFRegCreate(_CIFReg);

            _CIFReg.IsActive = true;
            // For example, if the counterparty's highest number is "0000041", the new number is
            // "0000042".
            string NewCIFNumber = GetNewCIFReg(_CIFReg.Counter_Part_Id);
            _CIFReg.CIF_Number = NewCIFNumber;
            // Check dupplikasi cif
            CIF_Register objDupplicateCIF = null;

            objDupplicateCIF = GetCIFRegByNo_CP(_CIFReg.CIF_Number, _CIFReg.Counter_Part_Id);


            // If the number is already taken for this counterparty, the following numbers are
            // tried in turn until a free one is found.
            while (objDupplicateCIF != null)
            {
                // Each pass adds one and re-pads to seven digits, so "0000042" becomes "0000043";
                // the loop ends at the first number with no record for this counterparty.
                _CIFReg.CIF_Number = (long.Parse(_CIFReg.CIF_Number) + 1).ToString().PadLeft(7, '0');
                objDupplicateCIF = GetCIFRegByNo_CP(_CIFReg.CIF_Number, _CIFReg.Counter_Part_Id);
            }

            m_CIFRegRepository.Create(_CIFReg);
            // The insert is saved only by this commit.
            uow.Commit();
        }

        public void UpdateCIFReg(CIF_Register _CIFReg)
        {
            var uow = m_unitOfWorkFactory.Create();

            // Saves the caller's entity as given, with no validation.
            m_CIFRegRepository.Update(_CIFReg);

            uow.Commit();
        }

        public CIF_Register GetManualCIFReg(string _kodeCP, string _CPTypeCode, long? _refid)
        {

            CIF_Register objCIFReg = null;


            Counter_Part CP = m_CPRepository.GetCounterPartManualByCode(_CPTypeCode, _kodeCP);
            // A starting number of 100 gives "0000100".
            string NewCIFNumber = CP.CP_CIF_ID_Start.ToString().PadLeft(7, '0');

            // The lookup uses the number alone, not the counterparty, so a record with this number
            // under any counterparty is returned as is.
            objCIFReg = m_CIFRegRepository.GetCIFRegByNo(NewCIFNumber);

            if (objCIFReg == null)
            {
                // The record is named after the counterparty, and Ref_Id is set only when a
                // reference is given.
                objCIFReg = new CIF_Register { CIF_Number = NewCIFNumber, CounterPart = CP, IsActive = true, Name = CP.CP_Name };
                if (_refid.HasValue)
                {
                    objCIFReg.Ref_Id = _refid.Value;
                }
                m_CIFRegRepository.Create(objCIFReg);
            }

            return objCIFReg;
        }

        public CIF_Register GetOfficeCIFReq(string _kodeCP, long? _refid)
        {

            CIF_Register objCIFReg = null;

            Counter_Part _HOCP = m_CPRepository.GetCounterPartForHO();

            // The counterparty is read under type "001" when its code matches the head-office
            // counterparty, otherwise under "002".
            string _CPTypeCode = _HOCP.CP_Code == _kodeCP ? "001" : "002";

            Counter_Part CP = m_CPRepository.GetCounterPartManualByCode(_CPTypeCode, _kodeCP);

            string NewCIFNumber = CP.CP_CIF_ID_Start.ToString().PadLeft(7, '0');

            objCIFReg = m_CIFRegRepository.GetCIFRegByNo(NewCIFNumber);

            if (objCIFReg == null)
            {
                objCIFReg = new CIF_Register { CIF_Number = NewCIFNumber, CounterPart = CP, IsActive = true, Name = CP.CP_Name };
                if (_refid.HasValue)
                {
                    objCIFReg.Ref_Id = _refid.Value;
                }

                m_CIFRegRepository.Create(objCIFReg);
            }

            return objCIFReg;
        }

        public CIF_Register GetCustomerCIFReq(string _kodeCP, long _refid, string customername)
        {

            CIF_Register objCIFReg = null;

            // Customer records live under type "003" and are keyed by reference id within that
            // counterparty.
            Counter_Part CP = m_CPRepository.GetCounterPartManualByCode("003", _kodeCP);

            objCIFReg = m_CIFRegRepository.GetCIFRegByRefId(_refid, CP.Id);

            if (objCIFReg == null)
            {
                // A fresh number comes from GetNewCIFReg, which is not checked here for clashes as
                // CreateCIFReg does.
                string NewCIFNumber = GetNewCIFReg(CP.Id);

                objCIFReg = new CIF_Register { CIF_Number = NewCIFNumber, CounterPart = CP, IsActive = true, Name = customername };
                objCIFReg.Ref_Id = _refid;
                m_CIFRegRepository.Create(objCIFReg);
            }

            return objCIFReg;
        }

        public CIF_Register GetCustomerCIFReqOnly(string _kodeCP, long _refid, string customername)
        {

            CIF_Register objCIFReg = null;

            Counter_Part CP = m_CPRepository.GetCounterPartManualByCode("003", _kodeCP);

            // This only looks up and does not create, so it returns null when no record has this
            // reference.
            objCIFReg = m_CIFRegRepository.GetCIFRegByRefId(_refid, CP.Id);

            return objCIFReg;
        }

        public CIF_Register GetAgentCIFReq(string _kodeCP, long? _refid)
        {

            CIF_Register objCIFReg = null;

            Counter_Part CP = m_CPRepository.GetCounterPartManualByCode("004", _kodeCP);



            // The lookup by reference runs only when a reference is given.
            objCIFReg = _refid.HasValue ? m_CIFRegRepository.GetCIFRegByRefId(_refid.Value, CP.Id) : null;

            if (objCIFReg == null)
            {
                string NewCIFNumber = GetNewCIFReg(CP.Id);

                objCIFReg = new CIF_Register { CIF_Number = NewCIFNumber, CounterPart = CP, IsActive = true, Name = CP.CP_Name };
                if (_refid.HasValue)
                {
                    objCIFReg.Ref_Id = _refid.Value;
                }
                m_CIFRegRepository.Create(objCIFReg);
            }

            return objCIFReg;
        }

        public CIF_Register GetUserCIFReq(long _refid, string _UserName, string _OfficeCode)
        {
            CIF_Register objCIFReg = null;

            // User records use type "005" and carrier users below use "006", both resolved from
            // the office code.
            Counter_Part CP = m_CPRepository.GetCounterPartManualByCode("005", _OfficeCode);

            objCIFReg = m_CIFRegRepository.GetCIFRegByRefId(_refid, CP.Id);

            if (objCIFReg == null)
            {
                string NewCIFNumber = GetNewCIFReg(CP.Id);

                // The record is named from the user and office, for example "jdoe - 01".
                objCIFReg = new CIF_Register { CIF_Number = NewCIFNumber, CounterPart = CP, IsActive = true, Name = _UserName + " - " + _OfficeCode };
                objCIFReg.Ref_Id = _refid;
                m_CIFRegRepository.Create(objCIFReg);
            }

            return objCIFReg;
        }

        public CIF_Register GetUserCarrierCIFReq(long _refid, string _UserName, string _OfficeCode)
        {
            CIF_Register objCIFReg = null;

            Counter_Part CP = m_CPRepository.GetCounterPartManualByCode("006", _OfficeCode);

            objCIFReg = m_CIFRegRepository.GetCIFRegByRefId(_refid, CP.Id);

            if (objCIFReg == null)
            {
                string NewCIFNumber = GetNewCIFReg(CP.Id);

                objCIFReg = new CIF_Register { CIF_Number = NewCIFNumber, CounterPart = CP, IsActive = true, Name = _UserName + " - " + _OfficeCode };
                objCIFReg.Ref_Id = _refid;
                m_CIFRegRepository.Create(objCIFReg);
            }

            return objCIFReg;
        }

        private void ValidateCIFRegCreate(CIF_Register _CIFReg)
        {
            List<ValidationResult> lstResult = new List<ValidationResult>();

            // A missing Ref_Id is checked as 0.
            if (!IsCIFRegisterAvailable(_CIFReg.CIF_Number, _CIFReg.Name, _CIFReg.Counter_Part_Id, _CIFReg.Ref_Id.HasValue ? _CIFReg.Ref_Id.Value : 0))
            {
                lstResult.Add(new ValidationResult(Resources.CIFRegCreateModel_AlreadyExist, new[] { "CIF Register" }));
                throw ExceptionHandling.HandleBusinessValidation(lstResult);
            }
        }



        public bool IsCIFRegisterAvailable(string _CIFNo, string _Name, long _CPId, long RefId)
        {
            // An exact match on number, reference and counterparty counts as available and returns
            // true at once.
            bool isExist = !(m_CIFRegRepository.FindAll(w => w.CIF_Number == _CIFNo && w.Ref_Id == RefId && w.Counter_Part_Id == _CPId).FirstOrDefault() == null);

            if (isExist)
            {
                return true;
            }

            // Otherwise any record with the same reference and counterparty but a different number
            // makes the check fail; with neither, the method returns true.
            bool objEmptyCIF = !(m_CIFRegRepository.FindAll(w => w.Ref_Id == RefId && w.Counter_Part_Id == _CPId).FirstOrDefault() == null);

            if (objEmptyCIF)
            {
                return false;
            }

            return true;
        }

        public string GetNewCIFReg(long _CounterPartId)
        {
            string NewCIFNumber = "";
            Counter_Part CounterPart = m_CPRepository.FindById(_CounterPartId);

            // Numbers are ordered as strings, which matches numeric order while all are padded to
            // the same seven digits.
            CIF_Register CIFReg = m_CIFRegRepository.FindAll(w => w.Counter_Part_Id == _CounterPartId).OrderByDescending(o => o.CIF_Number).FirstOrDefault();
            if (CIFReg == null)
            {
                // With no records yet, numbering starts at the counterparty's CP_CIF_ID_Start,
                // padded to seven digits.
                NewCIFNumber = CounterPart.CP_CIF_ID_Start.ToString().PadLeft(7, '0');
            }
            else
            {
                if (CIFReg.CIF_Number == "")
                {
                    NewCIFNumber = CounterPart.CP_CIF_ID_Start.ToString().PadLeft(7, '0');
                }
                else
                {
                    // The highest number is parsed as int and incremented, so "0000099" becomes
                    // "0000100".
                    NewCIFNumber = ((int.Parse(CIFReg.CIF_Number)) + 1).ToString().PadLeft(7, '0');
                }

            }

            return NewCIFNumber;
        }

        public IList<CIF_Register> GetCIFRegisterAllListByCP(string Kode_CP, string CP_Type_Code)
        {
            Counter_Part objCP = m_CPRepository.GetCounterPartManualByCode(CP_Type_Code, Kode_CP);
            // Results are sorted by CIF number from highest to lowest.
            return m_CIFRegRepository.FindAll(w => w.Counter_Part_Id == objCP.Id).OrderByDescending(o => o.CIF_Number).ToList();

        }

        public IList<CIF_Register> GetCIFRegisterAllListByCPList(List<string> Kode_CPs, string CP_Type_Code)
        {

            Counter_Part_Type CP_Type = m_CPTypeRepository.GetCounterPartTypeByCode(CP_Type_Code);
            // The type code becomes a type id before the repository filters by counterparty codes
            // and that type.
            return m_CIFRegRepository.GetCIFRegWithCPCodeAllList(Kode_CPs, CP_Type.Id).OrderByDescending(o => o.CIF_Number).ToList();

        }

        public IList<CIF_Register> GetCIFRegisterAllListByCPNTypeList(List<string> Kode_CPs, List<string> CP_Type_Code)
        {
            List<long> CP_Type = new List<long>();
            // Each type code is turned into its id in order, so the id list matches the code list
            // one for one.
            foreach (string s in CP_Type_Code)
            {
                Counter_Part_Type CPType = m_CPTypeRepository.GetCounterPartTypeByCode(s);
                CP_Type.Add(CPType.Id);
            }
            IList<CIF_Register> aa = m_CIFRegRepository.GetCIFRegWithCPCodeNTypeAllList(Kode_CPs, CP_Type).OrderByDescending(o => o.CIF_Number).ToList();
            return aa;
        }

        public CIF_Register GetCIFRegByNo(string _CIFNo)
        {
            return m_CIFRegRepository.GetCIFRegByNo(_CIFNo);
        }
        public CIF_Register GetCIFRegByNo_CP(string _CIFNo, long Counter_Part_Id)
        {
            return m_CIFRegRepository.GetCIFRegByNo_CP(_CIFNo, Counter_Part_Id);
        }

        public IList<CIF_Register> GetCIFRegisterAllListByCPType(string CPTypeCode)
        {
            var CPType = m_CPTypeRepository.GetCounterPartTypeByCode(CPTypeCode);
            return m_CIFRegRepository.GetCIFRegWithCPTypeAllList(CPType.Id).OrderByDescending(o => o.CIF_Number).ToList();
        }

        public CIF_Register GetCIFRegByRefNCPType(long _RefId, long _CPTypeId)
        {
            return m_CIFRegRepository.GetCIFRegWithRefNCPType(_RefId, _CPTypeId);
        }
        public IList<CIF_Register> GetCIFRegListByRefNCPType(List<long> _RefId, long _CPTypeId)
        {
            return m_CIFRegRepository.GetCIFRegWithRefListNCPType(_RefId, _CPTypeId);
        }

        public IList<CIF_Register> GetCIFListByHOCustBranch()
        {
            return m_CIFRegRepository.GetCIFByHOCustBranch();
        }

        public IList<CIF_Register> GetCIFByHOCustBranch_ByNameOrCif(List<string> CP_Code_List, string param)
        {
            return m_CIFRegRepository.GetCIFByHOCustBranch_ByNameOrCif(CP_Code_List, param);
        }

        public IList<CIF_Register> GetCIFByHOCustBranchCusotmerOnly()
        {
            return m_CIFRegRepository.GetCIFByHOCustBranchCusotmerOnly();
        }

        public void Sync_CIFName(long RefId, string NewName, string CPTypeCode)
        {
            // Type "003" is the default; a non-empty CPTypeCode replaces it.
            var CPType = m_CPTypeRepository.GetCounterPartTypeByCode("003");
            if (CPTypeCode != "")
            {
                CPType = m_CPTypeRepository.GetCounterPartTypeByCode(CPTypeCode);
            }

            if (CPType != null)
            {
                // Only the record matching this reference id and type is renamed; when none is
                // found nothing is opened or committed.
                var CifReg = m_CIFRegRepository.GetCIFRegWithRefNCPType(RefId, CPType.Id);
                if (CifReg != null)
                {
                    var uow = m_unitOfWorkFactory.Create();
                    CifReg.Name = NewName;
                    m_CIFRegRepository.Update(CifReg);
                    uow.Commit();
                }

            }


        }
    }

}
