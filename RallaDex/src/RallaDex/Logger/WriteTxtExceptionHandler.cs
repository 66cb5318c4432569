using System;

namespace RallaDex.Logger
{
    /// <summary>
    /// 写日志文件的委托，LoggFile用它异步写入
    /// </summary>
    public delegate void WriteTxtExceptionHandler(string msg, Exception ex);
}
