/*
 * Reads initial office asset records through the typed ACCMTContext, cast from the injected
 * IDbContext. It can list every record, sum Total_US over active records (optionally only those
 * created up to a cutoff), or run a stored procedure that returns grid rows. Each method runs its
 * query at once and returns materialized results or a plain number.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Dalrilin.CommBus.ACCMT.DAL;
using Dalrilin.CommBus.ACCMT.DAL.Interface.Repositories;
using Dalrilin.CommBus.ACCMT.DomainModel;
using Dalrilin.DAL;
using Dalrilin.DAL.Interface;
using Unity;
using System.Data.SqlClient;


namespace Dalrilin.CommBus.ACCMT.DAL.Repositories
{
    public class OfficeAssetInitRepository : Dalrilin.DAL.Repositories.BaseRepository<OfficeAsset_Init>, Dalrilin.CommBus.ACCMT.DAL.Interface.Repositories.IOfficeAssetInitRepository
    {
        private ACCMTContext context;
                
        public OfficeAssetInitRepository([Dependency("ACCMTContext")]IDbContext dbContext)
            : base(dbContext)
        {
            // The cast throws InvalidCastException if the context registered as "ACCMTContext" is
            // not an ACCMTContext; the typed field gives access to its sets and Database.
            this.context = (ACCMTContext)dbContext;
        }


        public IList<OfficeAsset_Init> GetAssetAllList()
        {
            var module_list = context.InitAssetOffice.ToList();
            return module_list;

        }

        public decimal GetTotalAsset()
        {
            // Grouping on a constant key puts all matching rows into one group, so the sum is
            // taken in one query; when no row matches there is no group, FirstOrDefault yields
            // null and the next line returns 0.
            var total_asset = context.InitAssetOffice.Where(x => x.IsActive == true).GroupBy(i => 1).Select(g => new { TotalMutation = g.Sum(i => i.Total_US) }).FirstOrDefault();
            return total_asset != null ? total_asset.TotalMutation : 0;

        }

        public decimal GetTotalAsset_withDT(DateTime dt)
        {
            // The cutoff is inclusive and compares the full DateTime, so a cutoff at midnight
            // leaves out rows created later that same day.
            var total_asset = context.InitAssetOffice.Where(x => x.IsActive == true && x.DtmCrt <= dt).GroupBy(i => 1).Select(g => new { TotalMutation = g.Sum(i => i.Total_US) }).FirstOrDefault();
            return total_asset != null ? total_asset.TotalMutation : 0;

        }

        public IList<NERACA_GRID_VIEWMODEL> GetNeracaGridList(string datefilter,string type)
        {            
            var TGLFILTER = new SqlParameter("@TGLFILTER", datefilter);
            var TYPE = new SqlParameter("@TYPE", type);
            // The filter and type are bound as SqlParameter values rather than spliced into the
            // command text, and ToList runs the procedure immediately.
            var NeracaGridList = context.Database.SqlQuery<NERACA_GRID_VIEWMODEL>("SP_GetNeraca_NewGrid_WithDATETIME @TGLFILTER , @TYPE", TGLFILTER, TYPE).ToList();

            return NeracaGridList;

        }
    }
}
