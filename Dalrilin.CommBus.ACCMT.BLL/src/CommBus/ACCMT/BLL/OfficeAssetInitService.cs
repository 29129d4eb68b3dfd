/*
 * A thin service over the office asset init repository: it reads single or listed asset records,
 * writes them one at a time, and forwards total and grid queries. Each write opens its own unit of
 * work from the "ACCMTContextUoW" factory, makes a single repository call and commits it, so every
 * call is saved separately from the others. The read methods pass their arguments straight
 * through; the only added logic is filtering the full list down to active records.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LangResource;
using Unity;
using Dalrilin.CommBus.ACCMT.BLL.Interface;
using Dalrilin.CommBus.ACCMT.DAL.Interface;
using Dalrilin.CommBus.ACCMT.DAL.Interface.Repositories;
using Dalrilin.CommBus.ACCMT.DomainModel;
using Dalrilin.DAL.Interface.Repositories.Organization;
using Dalrilin.DAL.Interface.UnitOfWork;
using Dalrilin.Exception;

namespace Dalrilin.CommBus.ACCMT.BLL
{
    public class OfficeAssetInitService : IOfficeAssetInitService
    {
        private readonly IOfficeAssetInitRepository m_AssetInitRepository;
        private readonly IUnitOfWorkFactory m_unitOfWorkFactory;
        private readonly IRefOfficeRepository m_RefOfficeRepository;
        private readonly ICIFRegisterRepository m_CIFRegisterRepository;
        private readonly ICounterPartRepository m_CounterPartRepository;

        /// <summary>
        /// The Dependency attribute makes Unity inject the unit-of-work factory registered under
        /// the name "ACCMTContextUoW".
        /// </summary>
        public OfficeAssetInitService(
            IOfficeAssetInitRepository StockInitRepository,
            [Dependency("ACCMTContextUoW")] IUnitOfWorkFactory unitOfWorkFactory,
            IRefOfficeRepository refOfficeRepository,
            ICIFRegisterRepository CIFRegisterRepository,
            ICounterPartRepository CounterPartRepository
        )
        {
            m_AssetInitRepository = StockInitRepository;
            m_unitOfWorkFactory = unitOfWorkFactory;
            m_RefOfficeRepository = refOfficeRepository;
            m_CIFRegisterRepository = CIFRegisterRepository;
            m_CounterPartRepository = CounterPartRepository;
        }

        public OfficeAsset_Init GetAssetById(long Id)
        {
            OfficeAsset_Init _AssetInit = this.m_AssetInitRepository.FindById(Id);
            return _AssetInit;
        }

        public IList<OfficeAsset_Init> GetAssetAllList()
        {
            // Only records with IsActive set to true are returned, copied into a new list.
            IList<OfficeAsset_Init> _AssetInit = m_AssetInitRepository.GetAssetAllList().Where(x => x.IsActive == true).ToList();
            return _AssetInit;
        }


        public void CreateNewAsset_Init(OfficeAsset_Init _AssetInit)
        {
            // Each create runs in a fresh unit of work committed right away, so a failure in one
            // call does not undo earlier calls.
            var AccUOW = m_unitOfWorkFactory.Create();
            m_AssetInitRepository.Create(_AssetInit);
            AccUOW.Commit();
        }

        public void UpdateAsset(OfficeAsset_Init data)
        {
            var AccUOW = m_unitOfWorkFactory.Create();
            m_AssetInitRepository.Update(data);
            AccUOW.Commit();
        }

        public void DeleteAsset(OfficeAsset_Init data)
        {
            var AccUOW = m_unitOfWorkFactory.Create();
            m_AssetInitRepository.Delete(data);
            AccUOW.Commit();
        }

        public decimal GetTotalAsset()
        {
            decimal _res = m_AssetInitRepository.GetTotalAsset();
            return _res;
        }

        /// <summary>
        /// dt is passed through unchanged; how it limits the total is left to the repository.
        /// </summary>
        public decimal GetTotalAsset_withDT(DateTime dt)
        {
            decimal _res = m_AssetInitRepository.GetTotalAsset_withDT(dt);
            return _res;
        }

        public IList<NERACA_GRID_VIEWMODEL> GetNeracaGridList(string datefilter, string type)
        {
            // Both filters go to the repository as raw strings, with no parsing or checking here.
            IList<NERACA_GRID_VIEWMODEL> _list = m_AssetInitRepository.GetNeracaGridList(datefilter, type);
            return _list;
        }

    }

}
