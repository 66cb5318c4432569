namespace RallaDex.Handle
{
    /// <summary>
    /// 插入事件委托
    /// </summary>
    public delegate void InsertHandle(object sender, InsertHandleArg e);

    /// <summary>
    /// 更新事件委托
    /// </summary>
    public delegate void UpdateHandle(object sender, UpdateHandleArg e);

    /// <summary>
    /// 删除事件委托
    /// </summary>
    public delegate void DeleteHandle(object sender, DeleteHandleArg e);

    /// <summary>
    /// 插入、更新、删除事件参数的公共部分
    /// </summary>
    public abstract class DataHandleArg
    {
        protected DataHandleArg(string sql, object data)
        {
            Sql = sql;
            Data = data;
        }

        /// <summary>
        /// 将要执行的SQL语句
        /// </summary>
        public string Sql { get; private set; }

        /// <summary>
        /// 操作的实体，没有时为null
        /// </summary>
        public object Data { get; private set; }

        /// <summary>
        ///是否取消默认操作
        /// </summary>
        public bool Cancel { get; set; }

        /// <summary>
        /// 操作是否失败
        /// </summary>
        public bool IsFail { get; set; }
    }

    /// <summary>
    /// 插入事件参数类
    /// </summary>
    public class InsertHandleArg : DataHandleArg
    {
        public InsertHandleArg(string sql, object data) : base(sql, data) { }

        /// <summary>
        /// 插入后自动增长字段的值；取消插入时由事件处理者给出
        /// </summary>
        public int AutoIncrementValue { get; set; }
    }

    /// <summary>
    /// 更新事件参数类
    /// </summary>
    public class UpdateHandleArg : DataHandleArg
    {
        public UpdateHandleArg(string sql, object data) : base(sql, data) { }
    }

    /// <summary>
    /// 删除事件参数类
    /// </summary>
    public class DeleteHandleArg : DataHandleArg
    {
        public DeleteHandleArg(string sql, object data) : base(sql, data) { }
    }
}
