namespace Dalrilin.BLL
{
    /// <summary>
    /// One page of a list as the grid asks for it: which page (counted from 1), how many rows, the
    /// column and direction ("asc" or "desc") to sort by, and a keyword to narrow the rows.
    /// </summary>
    public class PagerDataRequest
    {
        public int PageIndex { get; set; }

        public int PageSize { get; set; }

        public string SortColumn { get; set; }

        public string SortOrder { get; set; }

        public string Keyword { get; set; }
    }
}
