/*
 * Declares OfficeAsset_Init queries over IRepository<OfficeAsset_Init>: the full list, decimal
 * totals, and grid rows of NERACA_GRID_VIEWMODEL.
 */
using Dalrilin.CommBus.ACCMT.DomainModel;
using Dalrilin.DAL.Interface.Repositories;
using System;
using System.Collections.Generic;

namespace Dalrilin.CommBus.ACCMT.DAL.Interface.Repositories
{
    public interface IOfficeAssetInitRepository : IRepository<OfficeAsset_Init>
    {
        IList<OfficeAsset_Init> GetAssetAllList();
        decimal GetTotalAsset();
        /// <summary>
        /// The same total as GetTotalAsset, with one DateTime added.
        /// </summary>
        decimal GetTotalAsset_withDT(DateTime dt);

        /// <summary>
        /// Both filters are strings, so the date format is not fixed by the signature.
        /// </summary>
        IList<NERACA_GRID_VIEWMODEL> GetNeracaGridList(string datefilter, string type);
    }
}
