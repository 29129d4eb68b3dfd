/*
 * Declares the counterpart operations of the business layer: paged and full lists, the office
 * list, the head-office counterpart, lookup by id, create, update, a duplicate check and two range
 * checks.
 */
using Dalrilin.BLL;
using Dalrilin.CommBus.ACCMT.DomainModel;
using System.Collections.Generic;

namespace Dalrilin.CommBus.ACCMT.BLL.Interface
{
    /// <summary>
    /// Counterparts and their CIF number ranges.
    /// </summary>
    public interface ICounterPartService
    {
        PagerModel GetCounterPartList(PagerDataRequest request);
        IList<Counter_Part> GetCounterPartAllList();
        IList<Counter_Part> GetCounterPartListForOffice();
        Counter_Part GetHOCounterPart();
        Counter_Part GetCounterPart(long id);
        void CreateCounterPart(Counter_Part _CounterPart);
        void UpdateCounterPart(Counter_Part _CounterPart);
        bool IsCounterPartAvailable(Counter_Part objCounterPart);
        bool IsValidRangeCounterPartUpdate(Counter_Part objCounterPart);
        /// <summary>
        /// Takes a bare start and end, while the update form above receives the whole counterpart.
        /// </summary>
        bool IsValidRangeCounterPart(long start_range, long end_range);
    }
}
