/*
 * Reads remittance detail records through the injected repository: single lookups by id or by an
 * execution reference, and a search by date range and confirmation flag. The search results are
 * then narrowed in memory to the given customers.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using Dalrilin.BLL;
using Dalrilin.DAL.Interface.UnitOfWork;
using Dalrilin.Valas.BLL.Interface.InternationalTrans;
using Dalrilin.Exception;
using Dalrilin.Valas.DomainModel.InternationalTrans;
using Dalrilin.Valas.DAL.Interface.InternationalTrans;
using Unity;

namespace Dalrilin.Valas.BLL.InternationalTrans
{
    public class Trx_RemitanceDService : PagingService, ITrx_RemitanceDService
    {
        private readonly IUnitOfWorkFactory m_unitOfWorkFactory;
        private readonly ITrx_RemitanceD_Repository m_TrxRemitanceDRepository;

        /// <summary>
        /// Unity injects the unit-of-work factory registered under the name "ValasContextUoW"; the
        /// repository comes from the default registration.
        /// </summary>
        public Trx_RemitanceDService([Dependency("ValasContextUoW")] IUnitOfWorkFactory unitOfWorkFactory,
            ITrx_RemitanceD_Repository _TrxRemitanceDRepository)
        {
            m_unitOfWorkFactory = unitOfWorkFactory;
            m_TrxRemitanceDRepository = _TrxRemitanceDRepository;
        }

        public Trx_Remitance_D GetTransRemitanceDetail(long Id)
        {
            return m_TrxRemitanceDRepository.FindById(Id);
        }

        public Trx_Remitance_D GetTransRemitanceDetailByRefExe(long Id)
        {
            return m_TrxRemitanceDRepository.GetTransRemitanceDetailByRefExe(Id);
        }

        public IList<Trx_Remitance_D> GetRemitanceDetailsSearchBy_StatusConfirm(List<long> ListCustId,
            DateTime TanggalDari, DateTime TanggalSampai, bool isConfirm)
        {
            // The end date is moved one day later, so an end day D reaches the repository as D+1
            // and records on day D itself can fall inside the range. The flag is sent as 1 or 0
            // rather than as a bool.
            IList<Trx_Remitance_D> TransRemitanceDetail = m_TrxRemitanceDRepository.GetRemitanceDetail_SearchByConfirm(TanggalDari, TanggalSampai.AddDays(1), (isConfirm ? 1 : 0));
            if (TransRemitanceDetail != null)
            {
                if (TransRemitanceDetail.Count > 0)
                {
                    // An empty customer list means no filtering, so every record the repository
                    // returned is kept.
                    if (ListCustId.Count > 0)
                    {
                        TransRemitanceDetail = TransRemitanceDetail.Where(x => ListCustId.Contains(x.TrxRemitance.CustId)).ToList();
                    }
                }
            }
            return TransRemitanceDetail;
        }
    }
}
