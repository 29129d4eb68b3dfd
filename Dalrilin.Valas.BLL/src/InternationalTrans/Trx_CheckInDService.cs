/*
 * Fetches check-in detail rows for a date range by widening the caller's dates and handing them to
 * the injected detail repository, with the constructor only storing what the container supplies,
 * including the unit-of-work factory under its named registration.
 */
using Unity;
using Dalrilin.BLL;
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
    public class Trx_CheckInDService : PagingService, ITrx_CheckInDetail_Service
    {
        private readonly IUnitOfWorkFactory m_unitOfWorkFactory;
        private readonly ITrx_CheckIn_D_Repository m_CheckInRepository;
        private readonly ITrx_International_TaskAssignmentRepository m_CheckOutRepository;

        public Trx_CheckInDService(
           [Dependency("ValasContextUoW")]
            IUnitOfWorkFactory unitOfWorkFactory,
            ITrx_CheckIn_D_Repository _CheckInRepository,
            ITrx_International_TaskAssignmentRepository _CheckOutRepository
        )
        {
            m_unitOfWorkFactory = unitOfWorkFactory;
            m_CheckInRepository = _CheckInRepository;
            m_CheckOutRepository = _CheckOutRepository;
        }

        /// <summary>
        /// Searches from midnight of dtfrom up to a day after dtto.
        /// </summary>
        public IList<Trx_CheckIn_D> GetCheckInDetail_AllListSearchByDate(DateTime dtfrom, DateTime dtto)
        {
            DateTime tglfrom = dtfrom.AddDays(-1);
            DateTime tglto = dtto.AddDays(1);

            if (dtfrom.Date == dtfrom.Date)
            {
                // The start is cut to midnight of dtfrom and the end is pushed one day past dtto.
                // For example, dtfrom at 14:00 becomes 00:00 of that same day, and dtto at 09:00
                // becomes 09:00 on the following day.
                tglfrom = (DateTime)dtfrom.Date;
            }

            return m_CheckInRepository.GetCheckIn_D_AllListSearchByDate(tglfrom, tglto);
        }
    }
}
