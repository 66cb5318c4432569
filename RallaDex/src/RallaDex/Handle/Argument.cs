using System.Collections.Generic;
using RallaDex.Entity;


namespace RallaDex.Handle
{
    /// <summary>
    /// 排序方法参数类
    /// </summary>
    public class SortHandleArg<T>
    {
        /// <summary>
        ///排序表达式
        /// </summary>
        public string Sort { get; set; }

        /// <summary>
        ///是否取消默认操作
        /// </summary>
        public bool Cancel { get; set; }

        /// <summary>
        /// Result flag carried back to the caller. The class holds no logic, so its meaning rests
        /// with the code that sets and reads it.
        /// </summary>
        public bool IsSorted { get; set; }

        public IList<T> Items { get; set; }
    }


    /// <summary>
    /// 过滤方法参数类
    /// </summary>
    public class FilterHandleArg<T>
    {
        /// <summary>
        ///过滤表达式
        /// </summary>
        public string Filter { get; set; }

        /// <summary>
        ///是否取消默认操作
        /// </summary>
        public bool Cancel { get; set; }

        /// <summary>
        /// Rows the filter runs over. FilterRelationHandleArg inherits this and adds the relation
        /// name and the current entity.
        /// </summary>
        public IList<T> Items { get; set; }

    }

    /// <summary>
    /// 过滤方法参数类
    /// </summary>
    public class FilterRelationHandleArg<T> : FilterHandleArg<T>
    {
        /// <summary>
        /// 关系名称
        /// </summary>
        public string RelationName { get; set; }

        /// <summary>
        /// 当前实体
        /// </summary>
        public EntityBase CurrentEntity { get; set; }
    }
}
