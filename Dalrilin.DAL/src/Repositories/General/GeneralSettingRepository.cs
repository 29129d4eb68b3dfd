/*
 * Reads general settings from the AMContext set of GeneralSetting rows. Lookups go by exact code,
 * by exact name or by name fragment, and one method returns a narrow projection for listing. Each
 * method queries context.GeneralSettings directly; create, update and delete come from
 * BaseRepository.
 */
using Unity;
using Dalrilin.DAL.DBContext;
using Dalrilin.DAL.Interface.Repositories.General;
using Dalrilin.DomainModel.General;
using Dalrilin.DomainModel.Organization;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Web;

namespace Dalrilin.DAL.Repositories.General
{
    public class GeneralSettingRepository : BaseRepository<GeneralSetting>, IGeneralSettingRepository
    {
        private AMContext context;
        /// <summary>
        /// Constructor for GeneralSettingRepository
        /// </summary>
        public GeneralSettingRepository([Dependency("AMContext")] IDbContext dbContext)
            : base(dbContext)
        {
            // The cast throws InvalidCastException unless Unity's "AMContext" registration
            // resolves to an AMContext, because the GeneralSettings set exists only on that type.
            context = (AMContext)dbContext;
        }
        public IQueryable GetGeneralSettingList()
        {
            // Returns a non-generic, deferred IQueryable of anonymous objects, so no SQL runs
            // until a caller enumerates it, and callers cannot name the element type.
            var query = context.GeneralSettings
                .Select(generalSetting => new
                {
                    GeneralSettingId = generalSetting.GeneralSettingId,
                    GsCode = generalSetting.GsCode,
                    GsName = generalSetting.GsName,
                    GsValue = generalSetting.GsValue,
                    FormDesc = generalSetting.FormDesc,
                    IsUpdateable = generalSetting.IsUpdateable,
                });
            return query;
        }


        public IList<GeneralSetting> GetGeneralSettingAllList()
        {
            var query = context.GeneralSettings.ToList();
            return query;
        }

        public GeneralSetting GetGeneralSettingByCode(string gsCode)
        {
            // FirstOrDefault gives null when no code matches; with no OrderBy, which row wins
            // among duplicate codes is up to the database.
            var query = context.GeneralSettings
                        .Where(w => w.GsCode == gsCode).FirstOrDefault();
            return query;
        }

        public IList<GeneralSetting> GetGeneralSettingListByName(string gsNama)
        {
            // Only exact name matches are returned, sorted by code so callers get a stable order.
            var query = context.GeneralSettings.Where(w => w.GsName == gsNama).OrderBy(w => w.GsCode).ToList();
            return query;
        }

        public IList<GeneralSetting> GetGeneralSettingListByNameLike(string gsNama)
        {
            // Unlike the exact-name lookup, this returns matches in no particular order; under
            // Entity Framework, Contains translates to a SQL LIKE with wildcards on both sides.
            var query = context.GeneralSettings.Where(w => w.GsName.Contains(gsNama)).ToList();
            return query;
        }
    }
}
