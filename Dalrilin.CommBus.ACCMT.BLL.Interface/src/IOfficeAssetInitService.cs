/*
 * Declares office asset opening balances: lookup by id, full list, create, update, delete, the
 * asset total overall or as of a date, and balance-sheet grid rows.
 */
using Dalrilin.CommBus.ACCMT.DAL.Interface.Repositories;
using Dalrilin.CommBus.ACCMT.DomainModel;
using System;
using System.Collections.Generic;

namespace Dalrilin.CommBus.ACCMT.BLL.Interface
{
    /// <summary>
    /// Office asset opening balances, asset totals and balance-sheet rows.
    /// </summary>
    public interface IOfficeAssetInitService
    {
        OfficeAsset_Init GetAssetById(long Id);
        IList<OfficeAsset_Init> GetAssetAllList();
        void CreateNewAsset_Init(OfficeAsset_Init _AssetInit);
        void UpdateAsset(OfficeAsset_Init data);
        void DeleteAsset(OfficeAsset_Init data);
        decimal GetTotalAsset();
        decimal GetTotalAsset_withDT(DateTime dt);
        /// <summary>
        /// Both the date filter and the type arrive as strings.
        /// </summary>
        IList<NERACA_GRID_VIEWMODEL> GetNeracaGridList(string datefilter, string type);
    }
}
