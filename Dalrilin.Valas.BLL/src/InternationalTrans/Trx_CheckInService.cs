/*
 * Records carrier check-ins against international task assignments and looks them up by id or by
 * date range. Creating a check-in stamps the current time, takes a new number from the repository
 * and attaches a new status object with Status 1, then marks the linked task assignment as checked
 * in, with both repository writes followed by one Commit. The two search methods widen the
 * caller's dates the same way before delegating to the check-in repository.
 */
using Unity;
using Dalrilin.BLL;
using Dalrilin.DAL.Interface.Repositories;
using Dalrilin.DAL.Interface.UnitOfWork;
using Dalrilin.Valas.BLL.Interface.InternationalTrans;
using Dalrilin.Valas.DAL.Interface.InternationalTrans;
using Dalrilin.Valas.DomainModel.InternationalTrans;
using Dalrilin.Exception;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Transactions;

namespace Dalrilin.Valas.BLL.InternationalTrans
{
    public class Trx_CheckInService : PagingService, ITrx_CheckIn_Service
    {
        private readonly IUnitOfWorkFactory m_unitOfWorkFactory;
        private readonly ITrx_CheckIn_Repository m_CheckInRepository;
        private readonly ITrx_International_TaskAssignmentRepository m_CheckOutRepository;

        public Trx_CheckInService(
           [Dependency("ValasContextUoW")]
            IUnitOfWorkFactory unitOfWorkFactory,
            ITrx_CheckIn_Repository _CheckInRepository,
            ITrx_International_TaskAssignmentRepository _CheckOutRepository
        )
        {
            m_unitOfWorkFactory = unitOfWorkFactory;
            m_CheckInRepository = _CheckInRepository;
            m_CheckOutRepository = _CheckOutRepository;

        }

        public void CreateNewCheckIn(Trx_CheckIn CheckIn, Trx_International_TaskAssignment CheckOut)
        {
            // The unit of work is opened before any repository call so the check-in insert and the
            // assignment update below both come before the single Commit at the end. If either
            // call throws, Commit is not reached.
            IUnitOfWork uow = m_unitOfWorkFactory.Create();

            CheckIn.Tgl_CheckIn = DateTime.Now;
            CheckIn.CheckIn_Number = m_CheckInRepository.GetNewReqNumber_CheckIn();
            CheckIn.TrxCheckIn_Status = new Trx_CheckIn_Status();
            CheckIn.TrxCheckIn_Status.Status = 1;
            m_CheckInRepository.Create(CheckIn);

            CheckOut.HasCarrierCheckIn = true;
            m_CheckOutRepository.Update(CheckOut);

            uow.Commit();
        }

        public Trx_CheckIn GetCheckIn(long Id)
        {
            Trx_CheckIn data = m_CheckInRepository.FindById(Id);
            return data;
        }

        public IList<Trx_CheckIn> GetCheckIn_AllListSearch(DateTime dtfrom, DateTime dtto, long userid, int status)
        {
            DateTime tglfrom = dtfrom.AddDays(-1);
            DateTime tglto = dtto.AddDays(1);

            if (dtfrom.Date == dtfrom.Date)
            {
                // Range example: dtfrom at 14:00 and dtto at 09:00 become 00:00 on dtfrom's day
                // through 09:00 on the day after dtto. userid and status go to the repository
                // unchanged.
                tglfrom = (DateTime) dtfrom.Date;
            }
            return m_CheckInRepository.GetCheckIn_AllListSearch(tglfrom, tglto, userid, status);
        }

        public IList<Trx_CheckIn> GetCheckIn_AllListSearchByDate(DateTime dtfrom, DateTime dtto)
        {
            DateTime tglfrom = dtfrom.AddDays(-1);
            DateTime tglto = dtto.AddDays(1);

            if (dtfrom.Date == dtfrom.Date)
            {
                tglfrom = (DateTime)dtfrom.Date;
            }
            return m_CheckInRepository.GetCheckIn_AllListSearchByDate(tglfrom, tglto);
        }

    }
}
