/*
 * Extends IComparer<T> with a settable field index and ListSortDirection, so List<T>.Sort accepts
 * it.
 */
using System.Collections.Generic;
using System.ComponentModel;

namespace RallaDex.Entity{
    /// <summary>
    /// 排序的jiekou
    /// </summary>
    public interface ISortComparer<T> : IComparer<T>
    {
        int SortFiledIndex { get; set; }
        ListSortDirection SortEnum { get; set; }
    }
}
