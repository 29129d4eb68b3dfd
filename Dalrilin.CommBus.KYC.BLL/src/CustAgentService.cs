/*
 * Manages customer agents: paged and full listings, lookups by id, by one country id or by a list
 * of country ids, and substring searches on name and nickname. It also creates, updates and
 * deletes agents, with each write wrapped in its own unit of work. Create first rejects a
 * non-corporate agent whose customer type, id type and id number match an existing agent. Update
 * resolves the agent's customer level entity from its id before saving.
 */
using Unity;
using Dalrilin.BLL;
using Dalrilin.CommBus.KYC.BLL.Interface;
using Dalrilin.CommBus.KYC.DAL.Interface;
using Dalrilin.CommBus.KYC.DomainModel;
using Dalrilin.DAL.Interface.UnitOfWork;
using Dalrilin.DomainModel;
using System.Collections.Generic;
using Dalrilin.Exception;
using LangResource;
using System.ComponentModel.DataAnnotations;
using System;
using System.Linq;

namespace Dalrilin.CommBus.KYC.BLL
{
    public class CustAgentService : PagingService, ICustAgentService
    {
        private readonly IUnitOfWorkFactory m_unitOfWorkFactory;
        private readonly ICustAgentRepository m_custRepository;
        private readonly IRefCustLevelRepository m_custlvlRepository;

        /// <summary>
        /// The level repository is used only by UpdateCustAgent, to attach the level entity. The
        /// Unity attribute selects the KYCContextUoW factory.
        /// </summary>
        public CustAgentService(
            ICustAgentRepository custRepository,
            IRefCustLevelRepository custlvlrepository,
            [Dependency("KYCContextUoW")] IUnitOfWorkFactory unitOfWorkFactory)
        {
            m_unitOfWorkFactory = unitOfWorkFactory;
            m_custRepository = custRepository;
            m_custlvlRepository = custlvlrepository;
        }

        public PagerModel GetCustAgentList(PagerDataRequest request)
        {
            var pagingModel = GetPageList(request, m_custRepository.GetCustAgentList());
            return pagingModel;
        }

        public IList<CustAgent> GetCustAgentAllList()
        {
            var AllCustList = m_custRepository.GetCustAgentAllList();
            return AllCustList;
        }

        public List<Int64> GetCustAgentAllListGroup()
        {
            // Copies the repository's country id sequence into a new List, so the result is
            // materialised before it is returned.
            var AllCountries = m_custRepository.GetCustAgentGroupCountryId().ToList();
            return AllCountries;
        }

        public IList<CustAgent> GetCustAgentAllListByNation(Int64 CountryId)
        {
            var AllCustListByNation = m_custRepository.GetCustAgentAllListByCountryId(CountryId);
            return AllCustListByNation;
        }

        /// <summary>
        /// Takes several country ids at once and uses the repository's multi-country query, unlike
        /// GetCustAgentAllListByNation, which takes one.
        /// </summary>
        public IList<CustAgent> GetCustAgentListByNation(List<Int64> CountryId)
        {
            var AllCustListByNation = m_custRepository.GetCustAgentAllListByCountry(CountryId);
            return AllCustListByNation;
        }

        public CustAgent GetCustAgentById(long id)
        {
            var cust = m_custRepository.FindById(id);
            return cust;
        }

        public void CreateCustAgent(CustAgent custagent)
        {
            ValidateCustAgentCreate(custagent);

            var unitOfWork = m_unitOfWorkFactory.Create();
            m_custRepository.Create(custagent);
            unitOfWork.Commit();
        }

        public void UpdateCustAgent(CustAgent custagent)
        {
            var unitOfWork = m_unitOfWorkFactory.Create();
            // Only a positive level id loads a level. For example, 3 fetches level 3 and attaches
            // it, while null, 0 or a negative id leaves RefCustLevel as it came in.
            if (custagent.RefCustLevelId != null)
            {
                if (custagent.RefCustLevelId > 0)
                    custagent.RefCustLevel = m_custlvlRepository.FindById((long)custagent.RefCustLevelId);
            }
            m_custRepository.Update(custagent);
            unitOfWork.Commit();
        }

        public void DeleteCustAgent(CustAgent custagent)
        {
            var unitOfWork = m_unitOfWorkFactory.Create();
            m_custRepository.Delete(custagent);
            unitOfWork.Commit();
        }

        /// <summary>
        /// Makes the same repository call as GetCustAgentAllListByNation.
        /// </summary>
        public IList<CustAgent> GetCustAgentByCountry(Int64 Country_ID)
        {
            var CustomerList = m_custRepository.GetCustAgentAllListByCountryId(Country_ID);
            return CustomerList;
        }

        public PagerModel SearchAgentByKeyword(PagerDataRequest request)
        {
            // Returns the same paged listing as GetCustAgentList, so any keyword filtering depends
            // on how GetPageList applies the request.
            var pagingModel = GetPageList(request, m_custRepository.GetCustAgentList());
            return pagingModel;
        }

        public IList<CustAgent> SearchAgentByName(string name)
        {
            // Matches agents whose CustName contains the given text anywhere, and materialises the
            // matches with ToList.
            return m_custRepository.FindAll(x => x.CustName.Contains(name)).ToList();
        }

        public IList<CustAgent> SearchAgentByNickName(string name)
        {
            return m_custRepository.FindAll(x => x.Nickname.Contains(name)).ToList();
        }

        /// <summary>
        /// Throws a business validation exception with one ValidationResult for the id number when
        /// IsCustDuplicateId reports a match. IdTypeId must have a value, because Value on an empty
        /// nullable throws InvalidOperationException before any lookup.
        /// </summary>
        private void ValidateCustAgentCreate(CustAgent custagent)
        {
            List<ValidationResult> errorList = new List<ValidationResult>();

            if (IsCustDuplicateId(custagent.CustType, custagent.IdTypeId.Value, custagent.IdNo))
            {
                string message = string.Format(Resources.CustCreateModel_DuplicateId, "No Identitas", custagent.IdNo);
                errorList.Add(new ValidationResult(message, new[] { custagent.IdNo }));
                throw ExceptionHandling.HandleBusinessValidation(errorList);
            }
        }

        private bool IsCustDuplicateId(string custType, Int64 idTypeid, string idNo)
        {
            // Abaikan pengecekan jika tipe nasabah merupakan corporate
            if (custType == "C")
            {
                return false;
            }

            // A duplicate needs the same customer type, id type and id number, so the same number
            // under a different id type is accepted.
            var custexist = m_custRepository.FindAll(w => w.CustType == custType && w.IdTypeId == idTypeid && w.IdNo == idNo).FirstOrDefault();

            if (custexist == null)
                return false;

            return true;
        }
    }
}
