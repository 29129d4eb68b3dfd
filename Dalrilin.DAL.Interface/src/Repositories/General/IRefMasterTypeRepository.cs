/*
 * Reads reference-code types: an untyped query, every row, or one type found by its code string,
 * next to the generic repository operations.
 */
using System.Collections.Generic;
using System.Linq;
using Dalrilin.DomainModel.General;

namespace Dalrilin.DAL.Interface.Repositories.General
{
    public interface IRefMasterTypeRepository : IRepository<RefMasterType>
    {
        IQueryable GetRefMasterTypeList();

        IList<RefMasterType> GetRefMasterTypeAllList();

        RefMasterType GetRefMasterTypeByCode(string refMasterTypeCode);
    }
}
