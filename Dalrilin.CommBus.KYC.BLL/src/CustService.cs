/*
 * Customer business service over the KYC repositories: it pages, lists and searches customer
 * records, creates and updates them and their log entries, and joins customers with CIF
 * registrations to attach a CIF number. Writes follow one order: validate where the method does
 * so, create a unit of work from the KYC-context factory, call the repository, then commit that
 * unit. Create and update reject a non-corporate customer whose IdNo already belongs to another
 * record by throwing the business-validation exception before any unit of work is opened. Paged
 * results come from the inherited GetPageList applied to the repository's customer query.
 */
#region Using
using Dalrilin.BLL;
using Dalrilin.CommBus.KYC.BLL.Interface;
using Dalrilin.CommBus.KYC.DAL.Interface;
using Dalrilin.CommBus.KYC.DomainModel;
using Dalrilin.DAL.Interface.UnitOfWork;
using Dalrilin.DomainModel;
using System;
using System.Collections.Generic;
using System.Linq;
using Unity;
using System.ComponentModel.DataAnnotations;
using Dalrilin.CommBus.ACCMT.DAL.Interface;
using LangResource;
using Dalrilin.Exception;
using Dalrilin.CommBus.ACCMT.DomainModel;
#endregion

namespace Dalrilin.CommBus.KYC.BLL
{
    public class CustService : PagingService, ICustService
    {

        #region "Constructors"
        /// <summary>
        /// Injected under the "KYCContextUoW" registration name; each write method creates one unit
        /// from it and commits that unit after its repository call.
        /// </summary>
        readonly private IUnitOfWorkFactory m_unitOfWorkFactory;
        readonly private ICustRepository m_custRepository;
        /// <summary>
        /// Read only by UpdateCust, to load the level entity that matches the customer's
        /// RefCustLevelId.
        /// </summary>
        readonly private IRefCustLevelRepository m_custlvlRepository;
        readonly private Dalrilin.DAL.Interface.Repositories.Organization.IRefOfficeRepository m_RefOfficeRepository;
        /// <summary>
        /// Supplies the CIF registrations that SearchCustByQuery and GetAllCustNCIF join to
        /// customers.
        /// </summary>
        readonly private ACCMT.DAL.Interface.ICIFRegisterRepository m_CIFRegisterRepository;
        readonly private ICounterPartTypeRepository m_CounterPartTypeRepository;

        #region "------ CUST AGENT ------"
        readonly private ICustAgentRepository m_CustAgentRepository;
        readonly private ICustLogRepository m_CustLogRepository;
        #endregion

        /// <summary>
        /// Unity resolves the unit-of-work factory by the name "KYCContextUoW" and the repositories
        /// by their types.
        /// </summary>
        public CustService(ICustRepository custRepository,
            IRefCustLevelRepository custlvlrepository,
            Dalrilin.DAL.Interface.Repositories.Organization.IRefOfficeRepository _RefOfficeRepository,
            ACCMT.DAL.Interface.ICIFRegisterRepository _CIFRegisterRepository,
            ICounterPartTypeRepository _CounterPartTypeRepository,
            ICustLogRepository _CustLogRepository,
            [Dependency("KYCContextUoW")] IUnitOfWorkFactory unitOfWorkFactory)
        {
            m_unitOfWorkFactory = unitOfWorkFactory;
            m_custRepository = custRepository;
            m_custlvlRepository = custlvlrepository;
            m_RefOfficeRepository = _RefOfficeRepository;
            m_CIFRegisterRepository = _CIFRegisterRepository;
            m_CounterPartTypeRepository = _CounterPartTypeRepository;
            m_CustLogRepository = _CustLogRepository;
        }

        #endregion

        #region "------ CUST ------"

        public PagerModel GetCustList(PagerDataRequest request)
        {
            // GetPageList applies the request's paging to the full customer query from the
            // repository.
            var pagedList = GetPageList<Cust>
                (request, m_custRepository.GetCustList());

            return pagedList;
        }

        public IList<Cust> GetCustAllList()
        {
            var allList = m_custRepository.GetCustAllList();
            return allList;
        }

        public IList<Cust> GetCustAllListByName(string cust_name)
        {
            IList<Cust> allList = null;

            allList = m_custRepository.GetCustAllListByName(cust_name);
            return allList;
        }

        public Cust GetCustById(long id)
        {
            var cust = m_custRepository.FindById(id);
            return cust;
        }

        public void CreateCust(Cust cust)
        {
            // Validation runs before the unit of work is created, so a duplicate IdNo throws
            // without opening one.
            ValidateCustCreate(cust);
            #region "Set Default Value"
            // A new customer starts unverified while IsVerifiedTrans starts true; whatever the
            // caller set in these two flags is overwritten.
            cust.IsVerified = false;
            cust.IsVerifiedTrans = true;
            #endregion
            var unit = m_unitOfWorkFactory.Create();
            m_custRepository.Create(cust);
            unit.Commit();
        }

        public void CreateCustLog(CustLog cust)
        {
            var unit = m_unitOfWorkFactory.Create();
            m_CustLogRepository.Create(cust);
            unit.Commit();
        }

        public void UpdateCust(Cust cust)
        {
            ValidateCustUpdate(cust);
            var unit = m_unitOfWorkFactory.Create();

            // Only a positive level id loads a level; null or 0 leaves cust.RefCustLevel as the
            // caller set it, and otherwise the navigation property is replaced by the entity from
            // the level repository before the update.
            if (cust.RefCustLevelId != null && cust.RefCustLevelId > 0)
            {
                RefCustLevel mlvl = m_custlvlRepository.FindById((long)cust.RefCustLevelId);
                cust.RefCustLevel = mlvl;
            }
            m_custRepository.Update(cust);
            unit.Commit();
        }

        public void UpdateCustLog(CustLog cust)
        {
            var unit = m_unitOfWorkFactory.Create();
            m_CustLogRepository.Update(cust);
            unit.Commit();
        }

        public void DeleteCust(Cust cust)
        {
            var unit = m_unitOfWorkFactory.Create();
            m_custRepository.Delete(cust);
            unit.Commit();
        }

        public PagerModel SearchCustByKeyword(PagerDataRequest request)
        {
            var pagedList = GetPageList<Cust>
                (request, m_custRepository.GetCustList());

            return pagedList;
        }

        /// <summary>
        /// SearchCustAgentByKeywordSearch
        /// </summary>
        /// <returns>KYC.DomainModel.CustAgent</returns>
        public IList<CustAgent> SearchCustAgentByKeywordSearch(string param)
        {
            return m_custRepository.GetCustAgentListKeywordSearch(param);
        }
        /// <summary>
        /// SearchCustByKeywordSearch
        /// </summary>
        /// <returns>KYC.DomainModel.Cust</returns>
        public IList<Cust> SearchCustByKeywordSearch(string param)
        {
            return m_custRepository.GetCustAllListKeywordSearch(param);
        }


        public IList<Cust> GetCustAllListNoBlock()
        {
            return m_custRepository.GetCustAllListNoBlock();
        }
        public IList<Cust> GetAllListNotCompleted()
        {
            return m_custRepository.GetIsNotCompletdCustList();
        }

        /// <summary>
        /// GetCustListByNameNNick
        /// </summary>
        public IList<Cust> GetCustListByNameNNick(String cname, String alias, bool isActive)
        {
            return m_custRepository.GetCustListByNameNNick(cname, alias, isActive);
        }
        /// <summary>
        /// GetAllCustListByNameNNick
        /// </summary>
        public IList<Cust> GetAllCustListByNameNNick(String cname, String alias)
        {
            return m_custRepository.GetCustAllListByNameNNick(cname, alias);
        }
        /// <summary>
        /// GetAllCustListByCustID
        /// </summary>
        public IList<Cust> GetAllCustListByCustID(List<long> CustList)
        {
            return m_custRepository.GetCustAllListByListCustId(CustList);
        }

        /// <summary>
        /// Matches the text as a substring of CustName, Nickname, IdNo or one phone: PhnHome when
        /// it is not null, otherwise PhnOffice. With PhnHome "0812" and PhnOffice "555", searching
        /// "555" does not match on phone, because the office number is searched only when the home
        /// number is null.
        /// </summary>
        public IList<Cust> SearchCustByName(string name)
        {
            return m_custRepository.FindAll(x => x.CustName.Contains(name)
            || x.Nickname.Contains(name)
            || x.IdNo.Contains(name)
            || (x.PhnHome != null? x.PhnHome : x.PhnOffice).Contains(name), null).ToList();
        }

        /// <summary>
        /// Same phone rule as SearchCustByName, but the name and nickname are not searched.
        /// </summary>
        public IList<Cust> SearchCustByNumber(string name)
        {
            return m_custRepository.FindAll(x => 
            x.IdNo.Contains(name)
            || (x.PhnHome != null ? x.PhnHome : x.PhnOffice).Contains(name), null).ToList();
        }

        /// <summary>
        /// Keeps at most take matches, 1000 by default, from the results FindAll returns.
        /// </summary>
        public IList<Cust> SearchCustByNumberAndTake(string name, int take = 1000)
        {
            return m_custRepository.FindAll(x =>
            x.IdNo.Contains(name)
            || (x.PhnHome != null ? x.PhnHome : x.PhnOffice).Contains(name), null).Take(take).ToList();
        }

        /// <summary>
        /// Matches the text in CustName or Nickname only; IdNo and phones are not searched.
        /// </summary>
        public IList<Cust> SearchCustByString(string name)
        {
            return m_custRepository.FindAll(x => x.CustName.Contains(name)
           || x.Nickname.Contains(name), null).ToList();
        }

        public IList<Cust> SearchCustByStringAndTake(string name, int take = 1000)
        {
            return m_custRepository.FindAll(x => x.CustName.Contains(name)
           || x.Nickname.Contains(name), null).Take(take).ToList();
        }

        /// <summary>
        /// Only customers returned by GetCustAllListByName(name) are considered; they are
        /// inner-joined to the CIF registrations, so a customer without one drops out, and a
        /// customer with two registrations yields two rows. Each row is a new Cust carrying only
        /// CustId, CustName, Nickname, Cif and Addr. The filter then compares lowercased values, so
        /// "ab" keeps "Abel" with any nickname or CIF.
        /// </summary>
        public IList<Cust> SearchCustByQuery(string name)
        {
            IList<Cust> mSearchCust = m_custRepository.GetCustAllListByName(name);
            IList<ACCMT.DomainModel.CIF_Register> ciflist = m_CIFRegisterRepository.GetCIFRegWithCPTypeCodeAllList("003"); //Cif Number
            IList<Cust> custCifResult = mSearchCust.Join(ciflist,
                custlist => (long?)custlist.CustId,
                ciflist => ciflist.Ref_Id,
                (custlist, ciflist) => new Cust
                {
                    CustId = custlist.CustId,
                    CustName = custlist.CustName,
                    Nickname = custlist.Nickname == null ? "" : custlist.Nickname,
                    Cif = ciflist.CIF_Number,
                    Addr = custlist.Addr
                }).Where(x => x.CustName.ToLower().Contains(name.ToLower()) || x.Nickname.ToLower().Contains(name.ToLower()) || x.Cif.ToLower().Contains(name.ToLower())).ToList();

            return custCifResult;
        }

        /// <summary>
        /// GetUnverifiedCustList
        /// </summary>
        public IList<Cust> GetUnverifiedCustList()
        {
            return m_custRepository.GetUnverifiedCustList();
        }

        public Cust GetCustByIDNO(string IDNO)
        {
            return m_custRepository.GetCustByIdNo(IDNO);
        }

        public Cust GetCustByNameAndDob(string Name, DateTime Dob)
        {
            return m_custRepository.GetCustByNameAndDob(Name, Dob);
        }

        /// <summary>
        /// Inner-joins every customer to the CIF registrations from the same repository call as
        /// SearchCustByQuery, copying the customer's fields plus the registration's Id and
        /// CIF_Number into a CustNCIF_Model; customers without a registration are left out and one
        /// with several appears once per registration.
        /// </summary>
        public IList<CustNCIF_Model> GetAllCustNCIF()
        {
            var custlist = m_custRepository.GetCustAllList();
            IList<ACCMT.DomainModel.CIF_Register> ciflist = m_CIFRegisterRepository.GetCIFRegWithCPTypeCodeAllList("003"); //Cif Number
            List<CustNCIF_Model> custCifResult = custlist.Join(ciflist,
                MyCust => (long?)MyCust.CustId,
                CIFreg => CIFreg.Ref_Id,
                (MyCust, CIFreg) => new CustNCIF_Model
                {
                    CustId = MyCust.CustId,
                    CustName = MyCust.CustName,
                    Nickname = MyCust.Nickname,
                    PhnHome = MyCust.PhnHome,
                    PhnOffice = MyCust.PhnOffice,
                    IdNo = MyCust.IdNo,
                    Addr = MyCust.Addr,
                    CustType = MyCust.CustType,
                    BirthDt = MyCust.BirthDt,
                    NoIjinUsaha = MyCust.NoIjinUsaha,
                    IsBlocked = MyCust.IsBlocked,
                    IsBankNote = MyCust.IsBankNote,
                    IsCreditLimit = MyCust.IsCreditLimit,
                    IsKeyAccount = MyCust.IsKeyAccount,
                    IsRemittance = MyCust.IsRemittance,
                    CIFId = CIFreg.Id,
                    CIFNumber = CIFreg.CIF_Number,
                }).ToList();

            return custCifResult;
        }

        /// <summary>
        /// Returns normally when no duplicate is found; otherwise it builds one ValidationResult
        /// tied to the IdNo and throws what HandleBusinessValidation returns.
        /// </summary>
        private void ValidateCustCreate(Cust cust)
        {
            List<ValidationResult> validations = new List<ValidationResult>();
            if (IsCustDuplicateId(cust.CustType, (long)cust.IdTypeId, cust.IdNo))
            {
                // The resource message is formatted with the label "No Identitas" and the
                // customer's IdNo.
                string message = string.Format(Resources.CustCreateModel_DuplicateId, "No Identitas", cust.IdNo);
                validations.Add(new ValidationResult(message, new string[] { cust.IdNo }));

                throw ExceptionHandling.HandleBusinessValidation(validations);
            }
        }

        private void ValidateCustUpdate(Cust cust)
        {
            List<ValidationResult> validations = new List<ValidationResult>();
            if (IsCustDuplicateIdForUpdate(cust.CustType, (long)cust.IdTypeId, cust.IdNo,cust.CustId))
            {
                string message = string.Format(Resources.CustCreateModel_DuplicateId, "No Identitas", cust.IdNo);
                validations.Add(new ValidationResult(message, new string[] { cust.IdNo }));

                throw ExceptionHandling.HandleBusinessValidation(validations);
            }
        }
    
        /// <summary>
        /// Any existing customer with the same IdNo, of any type, makes the new one a duplicate;
        /// corporate customers of type "C" skip the check entirely.
        /// </summary>
        private bool IsCustDuplicateId(string custType, long idTypeid, string idNo)
        {
            if (custType == "C") return false;//tidak dicek untuk korporasi krn ada milik cust dan cust c sekaligus

            var cust = m_custRepository.FindAll(w => w.IdNo == idNo)
                .FirstOrDefault();

            if (cust == null)
                return false;

            return true;
        }

        /// <summary>
        /// Excludes the customer's own CustId, so saving a record with its unchanged IdNo does not
        /// match itself, while another customer holding that IdNo still does.
        /// </summary>
        private bool IsCustDuplicateIdForUpdate(string custType, long idTypeid, string idNo, long custid)
        {
            if (custType == "C") return false;

            var cust = m_custRepository.FindAll(w => w.IdNo == idNo & w.CustId != custid)
                .FirstOrDefault();

            if (cust == null)
                return false;

            return true;

        }

        #endregion
    }
}
