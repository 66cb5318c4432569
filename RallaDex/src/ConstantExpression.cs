/*
 * Acts as a leaf in a filter tree that holds an integer code and yields a fixed value whatever
 * entity is evaluated. Bind has nothing to attach, IsConstant reports true, and Optimize returns
 * the node unchanged, so the value comes only from the code switch in Eval.
 */
using System;
using System.Collections.Generic;
using RallaDex.Entity;

/// <summary>
/// 过滤表达式中的常量节点。
/// </summary>
/// <typeparam name="T">实体类型</typeparam>
internal sealed class ConstantExpression<T> : FilterNode<T>
    where T : EntityBase, new()
{
    /// <summary>
    /// None of these three named codes matches a case in Eval, so a node built with any of them
    /// evaluates to DBNull.Value.
    /// </summary>
    internal const int DefaultCode = 0;
    internal const int UnknownCode = -1;
    internal const int UnitCode = 1;

    /// <summary>
    /// 常量的代码
    /// </summary>
    internal readonly int valueCode;

    /// <summary>
    /// 构造函数
    /// </summary>
    /// <param name="code">常量的代码</param>
    internal ConstantExpression(int code)
        : base(null)
    {
        valueCode = code;
    }

    /// <summary>
    /// 常量不需要绑定字段，不执行任何操作。
    /// </summary>
    internal override void Bind(IList<T> entityList, List<string> fieldList)
    {
    }

    /// <summary>
    /// 计算常量的值
    /// </summary>
    internal override object Eval()
    {
        // Only codes 33 and 34 produce booleans; 32 and every unmatched code, such as 0, -1 or 1,
        // give DBNull.Value.
        switch (valueCode)
        {
            case 32:
                return DBNull.Value;
            case 33:
                return true;
            case 34:
                return false;
            default:
                return DBNull.Value;
        }
    }

    /// <summary>
    /// 计算常量的值，与实体无关。
    /// </summary>
    internal override object Eval(T entityBase)
    {
        // The entity is ignored, so per-entity and entity-free evaluation give the same result.
        return Eval();
    }

    /// <summary>
    /// 总是返回真
    /// </summary>
    internal override bool IsConstant()
    {
        return true;
    }

    /// <summary>
    /// 常量无需优化，返回自身。
    /// </summary>
    internal override FilterNode<T> Optimize()
    {
        return this;
    }
}
