namespace LogRecords
{
    /// <summary>
    /// 日志记录
    /// </summary>
    class LogRecord
    {
        /// <summary>
        /// 级别
        /// </summary>
        public int Level;
        /// <summary>
        /// 文本
        /// </summary>
        public string Text;

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="text">文本</param>
        /// <param name="level">级别</param>
        public LogRecord(string text, int level)
        {
            Text = text;
            Level = level;
        }
    }
}
