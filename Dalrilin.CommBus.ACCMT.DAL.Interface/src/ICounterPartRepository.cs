/*
 * Declares Counter_Part lookups on top of IRepository<Counter_Part>: lists, all records, by type
 * code, and single records by code, name or id. Single lookups return one Counter_Part.
 */
using Dalrilin.CommBus.ACCMT.DomainModel;
using Dalrilin.DAL.Interface.Repositories;
using System.Collections.Generic;
using System.Linq;

namespace Dalrilin.CommBus.ACCMT.DAL.Interface
{
    public interface ICounterPartRepository : IRepository<Counter_Part>
    {
        /// <summary>
        /// Non-generic, so elements are object.
        /// </summary>
        IQueryable GetCounterPartList();
        IEnumerable<Counter_Part> GetCounterPartAllList();
        IList<Counter_Part> GetCounterPartForOffice();
        IEnumerable<Counter_Part> GetCounterPartByTypeCode(string _CounterPart_TypeCode);
        Counter_Part GetCounterPartByCode(string _CounterPart_Code);
        Counter_Part GetCounterPartByName(string _Name);

        Counter_Part GetCounterPartWithCPTypeByID(long id);

        /// <summary>
        /// Takes a type code and a counter-part code together.
        /// </summary>
        Counter_Part GetCounterPartManualByCode(string _CounterPart_TypeCode, string _CPCode);

        Counter_Part GetCounterPartForHO();

        /// <summary>
        /// Batch form taking a list of ids and returning a list.
        /// </summary>
        IList<Counter_Part> GetCounterPartsByCPID(List<long> CPID);
    }
}
