using System.Collections;

namespace Dalrilin.BLL
{
    /// <summary>
    /// One page of rows with the totals the grid shows.
    /// </summary>
    public class PagerModel
    {
        public int PageIndex { get; set; }

        public int PageSize { get; set; }

        public int TotalRecords { get; set; }

        public int TotalPages { get; set; }

        public IList Data { get; set; }
    }
}
