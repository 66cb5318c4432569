using System;

namespace RallaDex.Common
{
    /// <summary>
    /// 错误代码
    /// </summary>
    public enum ErrorCode
    {
        /// <summary>
        /// 商务逻辑层捕获的异常
        /// </summary>
        BllException = 1,
        /// <summary>
        /// 没有记录受影响
        /// </summary>
        UnRowAffected = 2
    }

    /// <summary>
    /// 异常发生的位置
    /// </summary>
    public enum ExceptionMethodType
    {
        /// <summary>
        /// 数据访问方法
        /// </summary>
        Method = 1
    }

    /// <summary>
    /// RallaDex异常类
    /// </summary>
    [Serializable]
    public class RallaDexException : Exception
    {
        public RallaDexException(ErrorCode errorCode, string message)
            : base(message)
        {
            ErrorCode = errorCode;
        }

        public RallaDexException(ErrorCode errorCode, string message, Exception innerException)
            : base(message, innerException)
        {
            ErrorCode = errorCode;
        }

        /// <param name="methodType">异常发生的位置</param>
        /// <param name="message">消息</param>
        /// <param name="source">原异常的发生源</param>
        public RallaDexException(ExceptionMethodType methodType, string message, string source)
            : base(message)
        {
            MethodType = methodType;
            Source = source;
        }

        /// <summary>
        /// 错误代码，按方法类型构造时为0
        /// </summary>
        public ErrorCode ErrorCode { get; private set; }

        /// <summary>
        /// 异常发生的位置，按错误代码构造时为0
        /// </summary>
        public ExceptionMethodType MethodType { get; private set; }
    }
}
