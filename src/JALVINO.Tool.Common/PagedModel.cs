/*
 * One page of rows in data, with the total row count and the page count.
 */
namespace JALVINO.Tool.Common
{
    /// <summary>
    /// 分页数据
    /// </summary>
    public class PagedModel
    {
        public object data { get; set; }

        public int dataCount { get; set; }

        public int pageCount { get; set; }
    }
}
