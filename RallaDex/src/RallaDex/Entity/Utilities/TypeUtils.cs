/*
 * Classifies types and tests values for emptiness during expression evaluation. The checks in
 * GetResultKind run in a fixed order, and the first match wins.
 */
using System;
using System.Data.SqlTypes;
using RallaDex.Data;

namespace RallaDex.Entity.Utilities
{
    /// <summary>
    /// 表达式计算用到的类型工具。
    /// </summary>
    internal static class TypeUtils
    {
        /// <summary>
        /// 类型的种类，null为Empty
        /// </summary>
        internal static ResultKind GetResultKind(Type type)
        {
            if (type == null)
            {
                return ResultKind.Empty;
            }
            if (type == typeof(Uri))
            {
                return ResultKind.Uri;
            }
            // Checked before IConvertible, so a type that implements INullable counts as SqlType.
            // For example, SqlInt32 gives SqlType, int gives Convertible, and Guid gives Object.
            if (typeof(INullable).IsAssignableFrom(type))
            {
                return ResultKind.SqlType;
            }
            if (type != typeof(object) && typeof(IConvertible).IsAssignableFrom(type))
            {
                return ResultKind.Convertible;
            }
            return ResultKind.Object;
        }

        /// <summary>
        /// null、DBNull和SqlTypes的空值为空
        /// </summary>
        internal static bool IsNull(object value)
        {
            if (value == null || value == DBNull.Value)
            {
                return true;
            }
            // A SqlTypes value such as SqlInt32.Null counts as empty here, even though the
            // reference itself is not null.
            INullable nullable = value as INullable;
            return nullable != null && nullable.IsNull;
        }
    }
}
