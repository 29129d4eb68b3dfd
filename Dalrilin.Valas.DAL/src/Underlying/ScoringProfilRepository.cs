/*
 * Finds the scoring profile linked to a general setting.
 */
using Unity;
using Dalrilin.DAL;
using Dalrilin.DAL.Interface.Repositories;
using Dalrilin.DAL.Repositories;
using Dalrilin.Valas.DAL.DBContext;
using Dalrilin.Valas.DAL.Interface.Underlying;
using Dalrilin.Valas.DomainModel.Underlying;
using System.Data;
using System.Linq;

namespace Dalrilin.Valas.DAL.Underlying
{
    public class ScoringProfilRepository : BaseRepository<ScoringProfile>, IScoringProfileRepository
    {
        private ValasContext context;

        public ScoringProfilRepository([Dependency("ValasContext")]IDbContext dbContext) : base(dbContext)
        {
            this.context = (ValasContext)dbContext;
        }

        public ScoringProfile FindByRefId(long ID)
        {
            // GENERAL_SETTING_ID is matched to ID. The first match is returned with no ordering,
            // or null when the setting has no profile.
            var data = context.ScoringProfiles.Where(x => x.GENERAL_SETTING_ID == ID).FirstOrDefault();
            return data;
        }
    }
}
