/*
 * Manages employees of customer agents. Paged, full, per-agent and per-id reads pass through to
 * the employee repository, and create, update and delete each run in their own unit of work.
 * Before creating an employee, the code checks that no employee under the same agent already has
 * the same id type and id number. When the agent is not attached, it is loaded through the agent
 * service so the error message can name it. Update and delete skip that check.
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
    public class CustAgentEmployeeService : PagingService, ICustAgentEmployeeService
    {
        private readonly IUnitOfWorkFactory m_unitOfWorkFactory;
        private readonly ICustAgentEmpRepository m_custEmpRepository;
        private readonly ICustAgentService m_custService;

        /// <summary>
        /// The Unity Dependency attribute picks the factory registered as KYCContextUoW. The agent
        /// service is used only to fill in a missing agent during create validation.
        /// </summary>
        public CustAgentEmployeeService(
            ICustAgentEmpRepository custEmpRepository,
            [Dependency("KYCContextUoW")] IUnitOfWorkFactory unitOfWorkFactory,
             ICustAgentService custService)
        {
            m_unitOfWorkFactory = unitOfWorkFactory;
            m_custEmpRepository = custEmpRepository;
            m_custService = custService;

        }

        public PagerModel GetCustAgentEmpList(PagerDataRequest request)
        {
            var pagingModel = GetPageList(request, m_custEmpRepository.GetCustAgentEmpList());
            return pagingModel;
        }

        public IList<CustAgentEmployee> GetCustAgentEmpAllList()
        {
            var AllCustEmpList = m_custEmpRepository.GetCustAgentEmpAllList();
            return AllCustEmpList;
        }

        public IList<CustAgentEmployee> GetCustAgentEmpListByCustId(long custagentid)
        {
            var AllCustEmpListById = m_custEmpRepository.GetCustAgentEmpListByCustId(custagentid);
            return AllCustEmpListById;
        }

        public CustAgentEmployee GetCustAgentEmpById(long id)
        {
            var custemp = m_custEmpRepository.FindById(id);
            return custemp;
        }




        public void CreateCustAgentEmp(CustAgentEmployee custAgentEmp)
        {   
            // Validation runs before the unit of work is created, so a duplicate throws before any
            // repository write is attempted.
            ValidateCustEmpCreate(custAgentEmp);

            var unitOfWork = m_unitOfWorkFactory.Create();
            m_custEmpRepository.Create(custAgentEmp);
            unitOfWork.Commit();
        }

        public void UpdateCustAgentEmp(CustAgentEmployee custAgentEmp)
        {
            var unitOfWork = m_unitOfWorkFactory.Create();
            m_custEmpRepository.Update(custAgentEmp);
            unitOfWork.Commit();
        }

        public void DeleteCustAgentEmp(CustAgentEmployee custAgentEmp)
        {
            var unitOfWork = m_unitOfWorkFactory.Create();
            m_custEmpRepository.Delete(custAgentEmp);
            unitOfWork.Commit();
        }

        /// <summary>
        /// Throws a business validation exception built from a single ValidationResult when the
        /// employee is already assigned, and returns normally otherwise.
        /// </summary>
        private void ValidateCustEmpCreate(CustAgentEmployee custAgentEmp)
        {
            // The agent loaded here stays set on the entity that is later passed to Create, and
            // the error message below reads its Cif and CustName.
            if (custAgentEmp.CustomerAgent == null)
                custAgentEmp.CustomerAgent = m_custService.GetCustAgentById(custAgentEmp.CustAgentId);

            List<ValidationResult> errorList = new List<ValidationResult>();



            if (IsCustEmpAssigned(custAgentEmp.CustAgentId, custAgentEmp.IdTypeId, custAgentEmp.IdNo))
            {
                string message = string.Format(Resources.CustEmpCreateModel_Assigned, custAgentEmp.Name, "", custAgentEmp.IdNo, custAgentEmp.CustomerAgent.Cif, custAgentEmp.CustomerAgent.CustName);
                errorList.Add(new ValidationResult(message, new[] {  custAgentEmp.Name, "", custAgentEmp.IdNo }));
                throw ExceptionHandling.HandleBusinessValidation(errorList);
            }
        }

        /// <summary>
        /// Returns true when any row matches all three of agent id, id type and id number. Example:
        /// if agent 5 has an employee with type 1 and number A1, the same pair under agent 5
        /// returns true but under agent 6 returns false. The same identity can therefore be
        /// registered under several agents.
        /// </summary>
        private bool IsCustEmpAssigned(long custAgentId, Int64 idType_Id, string idNo)
        {
            var custexist = m_custEmpRepository.FindAll(w => w.CustAgentId == custAgentId && w.IdTypeId == idType_Id && w.IdNo == idNo).FirstOrDefault();
            

            if (custexist == null)
                return false;

            return true;
        }
    }
}
