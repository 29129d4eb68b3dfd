/*
 * Creates, updates and reads remittance execution requests through one injected request
 * repository. Writes open a unit of work from the factory before touching the repository and
 * commit it afterwards, while reads call the repository directly without a unit of work. A new
 * request gets its transaction number from the repository before it is inserted, so the caller's
 * object holds that number once the method returns.
 */
using Unity;
using Dalrilin.BLL;
using Dalrilin.DAL.Interface.UnitOfWork;
using Dalrilin.Valas.BLL.Interface.InternationalTrans;
using Dalrilin.Valas.DAL.Interface.InternationalTrans;
using DM = Dalrilin.Valas.DomainModel.InternationalTrans;
using System;
using System.Collections.Generic;

namespace Dalrilin.Valas.BLL.InternationalTrans
{
    public class Trx_RemitanceExecutionRequestService : PagingService, ITrx_RemitanceExecutionRequestService
    {
        private readonly IUnitOfWorkFactory m_unitOfWorkFactory;
        private readonly ITrx_Remitance_Request_Repository m_RemitanceRequest;
        

        public Trx_RemitanceExecutionRequestService(
           [Dependency("ValasContextUoW")]
            IUnitOfWorkFactory unitOfWorkFactory,
            ITrx_Remitance_Request_Repository _TrxRemitanceExecRequestRepository
        )
        {
            m_unitOfWorkFactory = unitOfWorkFactory;
            m_RemitanceRequest = _TrxRemitanceExecRequestRepository;
        }

        public void CreateNewRequest(DM.Trx_Remitance_Request TrxRemitanceExecRequest)
        {
            IUnitOfWork uow = m_unitOfWorkFactory.Create();
            
            // The number is set before Create so the inserted request already carries it. If
            // Create or Commit throws, the caller's object still holds the number that was drawn.
            TrxRemitanceExecRequest.RemitanceRequest_Trans_No = m_RemitanceRequest.GetNewReqNumber_Remitance_Request();
            m_RemitanceRequest.Create(TrxRemitanceExecRequest);

            uow.Commit();
        }

        public DM.Trx_Remitance_Request GetRequestById(long id)
        {
            DM.Trx_Remitance_Request TrxRemitanceExecRequest = m_RemitanceRequest.FindById(id);
            return TrxRemitanceExecRequest;
        }

        public DM.Trx_Remitance_Request GetRequestByRemitanceId(long id)
        {
            // Looks up by the remittance id, not by the request's own id as GetRequestById does.
            DM.Trx_Remitance_Request TrxRemitanceExecRequest = m_RemitanceRequest.GetRemitanceRequestByRemitId(id);
            return TrxRemitanceExecRequest;
        }

        public List<DM.Trx_Remitance_Request> GetRequestListByDate(DateTime DateFrom, DateTime DateTo)
        {
            List<DM.Trx_Remitance_Request> TrxRemitanceExecRequest = m_RemitanceRequest.GetRemitanceRequestByDate(DateFrom, DateTo);
            return TrxRemitanceExecRequest;
        }

        public List<DM.Trx_Remitance_Request> GetRequestListByIds(List<long> Ids)
        {
            List<DM.Trx_Remitance_Request> TrxRemitanceExecRequest = m_RemitanceRequest.GetRemitanceRequestByIds(Ids);
            return TrxRemitanceExecRequest;
        }

        public void UpdateRequest(DM.Trx_Remitance_Request TrxRemitanceExecRequest)
        {
            // The request is passed to the repository exactly as given and is then committed. No
            // number, date or other field is set here.
            IUnitOfWork uow = m_unitOfWorkFactory.Create();

            m_RemitanceRequest.Update(TrxRemitanceExecRequest);

            uow.Commit();
        }
    }
}
