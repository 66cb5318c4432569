/*
 * Converts an expression result to a target type, choosing the route from the ResultKind that
 * TypeUtils computed for that type. Uri and SqlTypes targets are handled specially, and every
 * other kind goes through Convert.ChangeType.
 */
using System;
using RallaDex.Data;
using RallaDex.Entity.Utilities;

namespace RallaDex.Tools
{
    /// <summary>
    /// 表达式结果的类型转换。
    /// </summary>
    internal static class ValueConverter
    {
        /// <summary>
        /// 把值转换为type类型；kind为TypeUtils.GetResultKind(type)。
        /// </summary>
        internal static object ChangeType(object value, ResultKind kind, Type type, IFormatProvider formatProvider)
        {
            switch (kind)
            {
                case ResultKind.Uri:
                    // A value that is already a Uri is returned unchanged. Any other value is
                    // turned into a string and parsed as a Uri.
                    return value is Uri ? value : new Uri(Convert.ToString(value, formatProvider));
                case ResultKind.SqlType:
                    // 空值为该类型的Null，其他值先转换为该类型Value属性的类型再构造
                    if (TypeUtils.IsNull(value))
                    {
                        // Reads the type's static Null field by reflection, such as SqlInt32.Null.
                        return type.GetField("Null").GetValue(null);
                    }
                    if (type.IsInstanceOfType(value))
                    {
                        return value;
                    }
                    // For example, 5L with target SqlInt32: the Value property is int, so 5L
                    // becomes 5 and then new SqlInt32(5).
                    return Activator.CreateInstance(type, Convert.ChangeType(value, type.GetProperty("Value").PropertyType, formatProvider));
                default:
                    return Convert.ChangeType(value, type, formatProvider);
            }
        }
    }
}
