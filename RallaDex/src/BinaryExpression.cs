/*
 * Evaluates one binary node of a filter expression tree by combining the values of two child
 * FilterNodes for an entity. AND and OR use three-valued logic and stop early once one side
 * decides the result. Every other operator returns DBNull when either side is null, and otherwise
 * goes to LIKE regex matching, string concatenation, Arithmetic or Compare. Bind and Optimize
 * recurse into both children, so a single call on the root binds the whole tree to a list and
 * collects its field names. Eval() passes a null entity down, which only subtrees without a
 * FieldExpression can handle.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Text.RegularExpressions;
using RallaDex.Entity;
using RallaDex.Entity.Utilities;

/// <summary>
/// 过滤表达式中的二元运算节点：AND、OR、比较（= &lt;&gt; &lt; &lt;= &gt; &gt;=）、LIKE 和 + - * / %。
/// </summary>
/// <typeparam name="T">实体类型</typeparam>
internal sealed class BinaryExpression<T> : FilterNode<T>
    where T : EntityBase, new()
{
    /// <summary>
    /// 运算符（关键字为大写）
    /// </summary>
    internal readonly string Operator;

    /// <summary>
    /// Left operand. Optimize reassigns it, so it is not readonly.
    /// </summary>
    private FilterNode<T> left;

    private FilterNode<T> right;

    /// <summary>
    /// 构造函数
    /// </summary>
    internal BinaryExpression(IList<T> entityList, string op, FilterNode<T> left, FilterNode<T> right)
        : base(entityList)
    {
        Operator = op;
        this.left = left;
        this.right = right;
    }

    internal override void Bind(IList<T> entityList, List<string> fieldList)
    {
        // Binds this node and then both subtrees to the same list, adding every field name they
        // read to the shared fieldList.
        BindList(entityList);
        left.Bind(entityList, fieldList);
        right.Bind(entityList, fieldList);
    }

    internal override object Eval()
    {
        // Any FieldExpression below throws on the null entity, so this works only for subtrees
        // that do not read fields.
        return Eval(null);
    }

    /// <summary>
    /// 计算节点的值。空值（null、DBNull）参与比较和算术时结果为DBNull；
    /// AND 中有假即假，OR 中有真即真，其余有空值时为DBNull。
    /// </summary>
    internal override object Eval(T entity)
    {
        object l = left.Eval(entity);
        if (Operator == "AND" || Operator == "OR")
        {
            // stop is the value that decides the result on its own: true for OR, false for AND.
            bool stop = Operator == "OR";
            // The right side is evaluated only when the left does not decide the result, so false
            // AND x returns false without evaluating x.
            if (!TypeUtils.IsNull(l) && ToBool(l) == stop)
            {
                return stop;
            }
            object r = right.Eval(entity);
            if (!TypeUtils.IsNull(r) && ToBool(r) == stop)
            {
                return stop;
            }
            // Example: null AND true reaches here and gives DBNull, while null AND false already
            // returned false above.
            if (TypeUtils.IsNull(l) || TypeUtils.IsNull(r))
            {
                return DBNull.Value;
            }
            // Both sides are non-null and neither equals stop, so true AND true gives true and
            // false OR false gives false.
            return !stop;
        }
        object rv = right.Eval(entity);
        // Outside AND and OR a null on either side makes the result DBNull, so null = null is
        // DBNull, not true.
        if (TypeUtils.IsNull(l) || TypeUtils.IsNull(rv))
        {
            return DBNull.Value;
        }
        switch (Operator)
        {
            // Regex.Escape leaves % and _ untouched and turns * into \*, which is why the
            // replacements run on the escaped text; 'a_c%' becomes ^a.c.*$ and matches 'ABCdef'.
            case "LIKE":
                // % 和 * 匹配任意个字符，_ 匹配一个字符，不区分大小写
                string pattern = "^" + Regex.Escape(Convert.ToString(rv, CultureInfo.InvariantCulture)).Replace("%", ".*").Replace(@"\*", ".*").Replace("_", ".") + "$";
                // Singleline lets . and .* match newlines in the tested value.
                return Regex.IsMatch(Convert.ToString(l, CultureInfo.InvariantCulture), pattern, RegexOptions.IgnoreCase | RegexOptions.Singleline);
            case "+":
                // With a string on either side, + concatenates: 1 + "2" gives "12".
                if (l is string || rv is string)
                {
                    return Convert.ToString(l, CultureInfo.InvariantCulture) + Convert.ToString(rv, CultureInfo.InvariantCulture);
                }
                return Arithmetic(Operator, l, rv);
            case "-":
            case "*":
            case "/":
            case "%":
                return Arithmetic(Operator, l, rv);
            case "=":
                // Equality goes through Compare, so 'abc' = 'ABC' is true and 1 = 1.0 is true.
                return Compare(l, rv) == 0;
            case "<>":
                return Compare(l, rv) != 0;
            case "<":
                return Compare(l, rv) < 0;
            case "<=":
                return Compare(l, rv) <= 0;
            case ">":
                return Compare(l, rv) > 0;
            default:
                // Reached by >= and by any operator string not listed above.
                return Compare(l, rv) >= 0;
        }
    }

    internal override bool IsConstant()
    {
        // A node counts as constant only when both of its operands are constant.
        return left.IsConstant() && right.IsConstant();
    }

    internal override FilterNode<T> Optimize()
    {
        // Each child is replaced by its optimized form, and this node itself is kept.
        left = left.Optimize();
        right = right.Optimize();
        return this;
    }

    /// <summary>
    /// 逻辑运算的操作数转换为bool
    /// </summary>
    internal static bool ToBool(object value)
    {
        // Non-zero numbers give true. A string must be 'true' or 'false' in any case, or Convert
        // throws.
        return Convert.ToBoolean(value, CultureInfo.InvariantCulture);
    }

    private static bool IsNumber(object value)
    {
        TypeCode code = Type.GetTypeCode(value.GetType());
        // TypeCode SByte through Decimal covers the integer types, Single, Double and Decimal.
        // Boolean, Char and String are not numbers.
        return code >= TypeCode.SByte && code <= TypeCode.Decimal;
    }

    /// <summary>
    /// 比较两个非空值。数值按数值比较，字符串不区分大小写；字符串与其他类型比较时先转换为对方的类型。
    /// </summary>
    private static int Compare(object l, object r)
    {
        // Example: '10' compared with 5 is converted to Int32 10 before the numeric test. Text
        // that does not parse makes ChangeType throw.
        if (l is string && !(r is string))
        {
            l = Convert.ChangeType(l, r.GetType(), CultureInfo.InvariantCulture);
        }
        else if (r is string && !(l is string))
        {
            r = Convert.ChangeType(r, l.GetType(), CultureInfo.InvariantCulture);
        }
        if (IsNumber(l) && IsNumber(r))
        {
            // Any float or double operand makes the comparison use double. Integer and decimal
            // pairs compare through decimal, so Int64 values compare exactly.
            if (l is double || l is float || r is double || r is float)
            {
                return Convert.ToDouble(l).CompareTo(Convert.ToDouble(r));
            }
            return Convert.ToDecimal(l).CompareTo(Convert.ToDecimal(r));
        }
        // A string can only be here if both operands are strings, because a lone string was
        // converted above.
        if (l is string)
        {
            return string.Compare((string)l, (string)r, StringComparison.OrdinalIgnoreCase);
        }
        // Other types, such as DateTime, can only be compared with a value of the same runtime
        // type.
        if (l is IComparable && l.GetType() == r.GetType())
        {
            return ((IComparable)l).CompareTo(r);
        }
        throw new EvaluateException("不能比较" + l.GetType().Name + "和" + r.GetType().Name + "。");
    }

    /// <summary>
    /// 算术运算：有浮点数时按double计算，两个整数（除法以外）按long计算，其余按decimal计算。
    /// </summary>
    internal static object Arithmetic(string op, object l, object r)
    {
        // Non-numeric operands throw here, including numeric text such as '5'. Eval has already
        // sent + with a string operand to concatenation.
        if (!IsNumber(l) || !IsNumber(r))
        {
            throw new EvaluateException("运算" + op + "需要数值。");
        }
        // Example: 1.5 + 2 gives double 3.5.
        if (l is double || l is float || r is double || r is float)
        {
            double a = Convert.ToDouble(l), b = Convert.ToDouble(r);
            switch (op)
            {
                case "+": return a + b;
                case "-": return a - b;
                case "*": return a * b;
                case "/": return a / b;
                default: return a % b;
            }
        }
        // Division stays out of the long path, so 7 / 2 gives decimal 3.5 rather than 3, while 7 %
        // 2 gives long 1.
        if (!(l is decimal) && !(r is decimal) && op != "/")
        {
            long a = Convert.ToInt64(l), b = Convert.ToInt64(r);
            switch (op)
            {
                case "+": return a + b;
                case "-": return a - b;
                case "*": return a * b;
                default: return a % b;
            }
        }
        // Decimal division or remainder by zero throws DivideByZeroException, while the double
        // path yields Infinity or NaN instead.
        decimal x = Convert.ToDecimal(l), y = Convert.ToDecimal(r);
        switch (op)
        {
            case "+": return x + y;
            case "-": return x - y;
            case "*": return x * y;
            case "/": return x / y;
            default: return x % y;
        }
    }
}
