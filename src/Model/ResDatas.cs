/*
 * Shapes for server answers: the envelope, a code name with its full pattern, and paging counts.
 */
namespace sw_fa_prod_selector_online.Model
{
    /// <summary>
    /// The envelope of every server answer.
    /// </summary>
    public class ResDatas
    {
        public bool success { get; set; }
        public int code { get; set; }
        public string msg { get; set; }
        /// <summary>
        /// Absent on a refusal, where success is false; the builder route's data is itself JSON
        /// text.
        /// </summary>
        public object data { get; set; }
    }

    public class SearchData
    {
        public string codeName { get; set; }
        public string fullPattern { get; set; }
    }

    public class PageInfo
    {
        public int PageSize { get; set; }
        public int PageIndex { get; set; }
        public int TotalCount { get; set; }
    }
}
