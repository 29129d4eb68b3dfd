/*
 * Reads document-number counters: an untyped query, every row, or one counter by MasterSeqCode
 * alone or by MasterSeqCode plus the RefOfficeId that each counter row carries.
 */
using System.Collections.Generic;
using System.Linq;
using Dalrilin.DomainModel.General;

namespace Dalrilin.DAL.Interface.Repositories.General
{
    public interface IMasterSequenceRepository : IRepository<MasterSequence>
    {
        IQueryable GetMasterSequenceList();

        MasterSequence GetMasterSequenceByCode(string masterSeqCode);

        IList<MasterSequence> GetMasterSequenceAllList();

        MasterSequence GetMasterSequenceByCodeOfficeId(string masterSeqCode, long refOfficeId);
    }
}
