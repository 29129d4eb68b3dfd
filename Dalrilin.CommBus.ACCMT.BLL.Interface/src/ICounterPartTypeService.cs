/*
 * Declares the counterpart type operations: paged and full lists, lookups by id and by code,
 * create, update, and an availability check.
 */
using Dalrilin.BLL;
using Dalrilin.CommBus.ACCMT.DomainModel;
using System.Collections.Generic;

namespace Dalrilin.CommBus.ACCMT.BLL.Interface
{
    /// <summary>
    /// Counterpart types; create refuses a name already used.
    /// </summary>
    public interface ICounterPartTypeService
    {
        PagerModel GetCounterPartTypeList(PagerDataRequest request);
        IList<Counter_Part_Type> GetCounterPartTypeAllList();
        Counter_Part_Type GetCounterPartType(long id);
        Counter_Part_Type GetCounterPartTypeByCode(string Kode_CPType);
        void CreateCounterPartType(Counter_Part_Type _CounterPartType);
        void UpdateCounterPartType(Counter_Part_Type _CounterPartType);
        /// <summary>
        /// The check receives the whole entity rather than a bare name.
        /// </summary>
        bool IsCounterPartTypeAvailable(Counter_Part_Type _CounterPartType);
    }
}
