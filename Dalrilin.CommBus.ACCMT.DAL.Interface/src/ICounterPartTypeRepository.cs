/*
 * Declares Counter_Part_Type lookups over IRepository<Counter_Part_Type>: an untyped query, all
 * types, and one type by code.
 */
using Dalrilin.CommBus.ACCMT.DomainModel;
using Dalrilin.DAL.Interface.Repositories;
using System.Collections.Generic;
using System.Linq;

namespace Dalrilin.CommBus.ACCMT.DAL.Interface
{
    public interface ICounterPartTypeRepository : IRepository<Counter_Part_Type>
    {
        /// <summary>
        /// Non-generic IQueryable; elements are object until cast.
        /// </summary>
        IQueryable GetCounterPartTypeList();
        IEnumerable<Counter_Part_Type> GetCounterPartTypeAllList();
        Counter_Part_Type GetCounterPartTypeByCode(string CounterPartType_Code);
    }
}
