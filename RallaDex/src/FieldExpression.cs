/*
 * Leaf node of the filter tree whose value is an entity's field, read through FieldRef. Bind
 * records the field name in the fieldList shared by the whole tree, and IsConstant returning false
 * marks the node as depending on the entity.
 */
using System.Collections.Generic;
using System.Data;
using RallaDex.Entity;

/// <summary>
/// 过滤表达式中的字段节点，值为实体的字段值。
/// </summary>
/// <typeparam name="T">实体类型</typeparam>
internal sealed class FieldExpression<T> : FilterNode<T>
    where T : EntityBase, new()
{
    /// <summary>
    /// 字段引用
    /// </summary>
    internal readonly FieldRef Field;

    /// <summary>
    /// 构造函数
    /// </summary>
    internal FieldExpression(IList<T> entityList, FieldRef field)
        : base(entityList)
    {
        Field = field;
    }

    internal override void Bind(IList<T> entityList, List<string> fieldList)
    {
        BindList(entityList);
        // The Contains check keeps a field that is used twice, as in A > 1 OR A < 0, listed only
        // once.
        if (!fieldList.Contains(Field.Name))
        {
            fieldList.Add(Field.Name);
        }
    }

    /// <summary>
    /// 字段的值离不开实体
    /// </summary>
    internal override object Eval()
    {
        throw new EvaluateException("字段" + Field.Name + "需要实体对象。");
    }

    internal override object Eval(T entity)
    {
        // BinaryExpression.Eval() passes a null entity down, and that call ends here in the
        // exception.
        if (entity == null)
        {
            return Eval();
        }
        return Field.GetValue(entity);
    }

    internal override bool IsConstant()
    {
        return false;
    }

    internal override FilterNode<T> Optimize()
    {
        return this;
    }
}
