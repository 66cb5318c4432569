/*
 * A filter-tree node with one operand. Eval evaluates the operand for the given entity and then
 * applies the operator: ISNULL tests for emptiness, NOT inverts the truth value, and "-" negates.
 * Bind and Optimize pass straight through to the operand.
 */
using System;
using System.Collections.Generic;
using RallaDex.Entity;
using RallaDex.Entity.Utilities;

/// <summary>
/// 过滤表达式中的一元运算节点：NOT、负号和 IS NULL（运算符 ISNULL）。
/// </summary>
/// <typeparam name="T">实体类型</typeparam>
internal sealed class UnaryExpression<T> : FilterNode<T>
    where T : EntityBase, new()
{
    /// <summary>
    /// 运算符
    /// </summary>
    internal readonly string Operator;

    /// <summary>
    /// Not readonly, because Optimize replaces it with its optimized form.
    /// </summary>
    private FilterNode<T> operand;

    /// <summary>
    /// 构造函数
    /// </summary>
    internal UnaryExpression(IList<T> entityList, string op, FilterNode<T> operand)
        : base(entityList)
    {
        Operator = op;
        this.operand = operand;
    }

    internal override void Bind(IList<T> entityList, List<string> fieldList)
    {
        BindList(entityList);
        operand.Bind(entityList, fieldList);
    }

    internal override object Eval()
    {
        // Evaluates with no entity, for expressions that don't depend on a row.
        return Eval(null);
    }

    internal override object Eval(T entity)
    {
        object value = operand.Eval(entity);
        // ISNULL is handled before null propagation, so it returns true or false, while NOT and
        // "-" on an empty operand return DBNull.
        if (Operator == "ISNULL")
        {
            return TypeUtils.IsNull(value);
        }
        if (TypeUtils.IsNull(value))
        {
            return DBNull.Value;
        }
        if (Operator == "NOT")
        {
            return !BinaryExpression<T>.ToBool(value);
        }
        // Negation is computed as 0 - value through the shared arithmetic routine.
        return BinaryExpression<T>.Arithmetic("-", 0, value);
    }

    internal override bool IsConstant()
    {
        return operand.IsConstant();
    }

    internal override FilterNode<T> Optimize()
    {
        // Only the operand is optimized; this node itself is kept even when it is constant.
        operand = operand.Optimize();
        return this;
    }
}
