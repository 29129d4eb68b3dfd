/*
 * Reads reference codes: an untyped query, every row, one code by its code string, or every code
 * of one RefMasterType given its type code.
 */
using System.Collections.Generic;
using System.Linq;
using Dalrilin.DomainModel.General;

namespace Dalrilin.DAL.Interface.Repositories.General
{
    public interface IRefMasterRepository : IRepository<RefMaster>
    {
        IQueryable GetRefMasterList();

        IList<RefMaster> GetRefMasterAllList();

        RefMaster GetRefMasterByCode(string refMasterCode);

        IList<RefMaster> GetRefMasterListByRefMasterTypeCode(string refMasterTypeCode);
    }
}
