using System;

namespace RallaDex.Common
{
    /// <summary>
    /// 创建对象的委托
    /// </summary>
    public delegate T ObjectFactory<T>();

    /// <summary>
    /// 按类型提供对象工厂
    /// </summary>
    public static class FactoryProvider
    {
        /// <summary>
        /// 用类型的公共无参构造函数创建对象的工厂
        /// </summary>
        public static ObjectFactory<object> CreateFactory(Type type)
        {
            return delegate { return Activator.CreateInstance(type); };
        }
    }
}
