/*
 * A plain holder for paging values; nothing here checks or derives them.
 */
using System;

namespace RallaDex.Entity
{
    /// <summary>
    /// 分页类：PageIndex从1开始，RecordCount由查询填入总记录数
    /// </summary>
    [Serializable]
    public class Pagination
    {
        public int PageIndex { get; set; }

        public int PageSize { get; set; }

        public int RecordCount { get; set; }
    }
}
