/*
 * Reads MasterSequence rows from AMContext. Each row holds the parts of a numbering scheme: a
 * current number, a length, a prefix and a suffix, flags for year, month and branch, and the
 * office it belongs to. Rows can be found by code alone or by code together with an office id.
 * Writes go through BaseRepository.
 */
using Unity;
using Dalrilin.DAL.DBContext;
using Dalrilin.DAL.Interface.Repositories.General;
using Dalrilin.DomainModel.General;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Web;

namespace Dalrilin.DAL.Repositories.General
{
    public class MasterSequenceRepository : BaseRepository<MasterSequence>, IMasterSequenceRepository
    {
        private AMContext context;
        /// <summary>
        /// Constructor for MasterSequenceRepository
        /// </summary>
        public MasterSequenceRepository([Dependency("AMContext")] IDbContext dbContext)
            : base(dbContext)
        {
            // The cast throws InvalidCastException unless the injected context is an AMContext.
            context = (AMContext)dbContext;
        }
        public IQueryable GetMasterSequenceList()
        {
            // Deferred, untyped projection that carries every formatting field; no SQL runs until
            // the caller enumerates it.
            var query = context.MasterSequences
                .Select(masterSequence => new
                {
                    MasterSequenceId = masterSequence.MasterSequenceId,
                    RefOfficeId = masterSequence.RefOfficeId,
                    MasterSeqCode = masterSequence.MasterSeqCode,
                    SeqName = masterSequence.SeqName,
                    SeqNo = masterSequence.SeqNo,
                    LengthNo = masterSequence.LengthNo,
                    Prefix = masterSequence.Prefix,
                    IsYear = masterSequence.IsYear,
                    IsMonth = masterSequence.IsMonth,
                    IsBranch = masterSequence.IsBranch,
                    Suffix = masterSequence.Suffix
                });
            return query;
        }
        public MasterSequence GetMasterSequenceByCode(string masterSeqCode)
        {
            // The office is not filtered here, so if one code exists for several offices, an
            // arbitrary one of them is returned, or null if none match.
            var query = context.MasterSequences.Where(w => w.MasterSeqCode == masterSeqCode).FirstOrDefault();
            return query;
        }

        public IList<MasterSequence> GetMasterSequenceAllList()
        {
            var query = context.MasterSequences.ToList();
            return query;
        }
        public MasterSequence GetMasterSequenceByCodeOfficeId(string masterSeqCode, long refOfficeId)
        {
            // Narrows the match to one office, so code plus office is the key callers rely on;
            // null when that office has no such sequence.
            var query = context.MasterSequences.Where(w => w.MasterSeqCode == masterSeqCode && w.RefOfficeId == refOfficeId).FirstOrDefault();
            return query;
        }
    }
}
