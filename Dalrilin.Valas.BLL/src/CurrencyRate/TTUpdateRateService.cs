/*
 * Keeps a marker per currency code for the current day, recording that the code is ready for a TT
 * rate update. Creating a marker first asks the repository for today's entries for that code and
 * adds one only if none is returned. Removing a marker does the same lookup and removes only when
 * a match exists.
 */
using Dalrilin.Valas.DomainModel.CurrencyRate;
using Dalrilin.Valas.DAL.Interface.CurrencyRate;
using Dalrilin.DAL.Interface.Repositories;
using System.Collections.Generic;
using System.Linq;
using Dalrilin.Valas.BLL.Interface.CurrencyRate;
using Dalrilin.BLL;
using Dalrilin.DAL.Interface.UnitOfWork;
using Unity;
using System;

namespace Dalrilin.Valas.BLL.CurrencyRate
{
    public class TTUpdateRateService : PagingService, ITTUpdateRateService
    {
        private readonly IUnitOfWorkFactory m_unitOfWorkFactory;
        private readonly ITTUpdateRateRepository m_ttUpdateRateRepository;

        public TTUpdateRateService(
            [Dependency("ValasContextUoW")]IUnitOfWorkFactory unitOfWorkFactory,
            ITTUpdateRateRepository ttUpdateRateRepository)
        {
            m_unitOfWorkFactory = unitOfWorkFactory;
            m_ttUpdateRateRepository = ttUpdateRateRepository;
        }

        public void CreateReadyUpdateTT(string CurrCode)
        {
            // DateTime.Today is the local date at midnight, so every marker made on the same day
            // gets the same LastUpdDtm.
            DateTime dt = DateTime.Today;
            IList<TTUpdateRate> TTRates = m_ttUpdateRateRepository.GetCurrCodeExistToday(CurrCode).ToList();

            // True only if a returned row carries exactly this code. An empty result means no
            // marker exists yet.
            bool isfound = TTRates.Select(x => x.CurrCode).Contains(CurrCode);
            if (isfound == false)
            {
                // The unit of work is opened only when a new marker is actually written, so
                // repeated calls on the same day add nothing.
                var unitOfWork = m_unitOfWorkFactory.Create();
                TTUpdateRate ttratedata = new TTUpdateRate();
                ttratedata.CurrCode = CurrCode;
                ttratedata.LastUpdDtm = dt;

                m_ttUpdateRateRepository.Create(ttratedata);
                unitOfWork.Commit();
            }
        }

        public void RemoveReadyUpdateTT(TTUpdateRate ttUPdateRate)
        {
            IList<TTUpdateRate> TTRates = m_ttUpdateRateRepository.GetCurrCodeExistToday(ttUPdateRate.CurrCode).ToList();

            bool isfound = TTRates.Select(x => x.CurrCode).Contains(ttUPdateRate.CurrCode);
            if (isfound == true)
            {
                // The removal goes straight to the repository, and this class opens no unit of
                // work for it.
                m_ttUpdateRateRepository.RemoveCurrCodeExistToday(ttUPdateRate);
            }
        }
    }
}
