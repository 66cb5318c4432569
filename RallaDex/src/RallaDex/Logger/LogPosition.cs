namespace RallaDex.Logger {
   /// <summary>
   /// None is 0, so an unset LogPosition equals None.
   /// </summary>
   public enum LogPosition {
       /// <summary>
       /// 日志不产生
       /// </summary>
       None,
       /// <summary>
       /// 日志文件
       /// </summary>
       Log,
       /// <summary>
       /// 跟踪文件
       /// </summary>
       Trace
   }
}
