using System.Collections.Generic;
using RallaDex.Entity;

/// <summary>
/// 过滤表达式树的节点。
/// </summary>
/// <typeparam name="T">实体类型</typeparam>
internal abstract class FilterNode<T>
    where T : EntityBase, new()
{
    /// <summary>
    /// 节点所在的实体表
    /// </summary>
    internal EntityTable<T> m_EntityTable;

    /// <summary>
    /// 节点绑定的实体集合
    /// </summary>
    protected IList<T> entityList;

    /// <summary>
    /// 构造函数
    /// </summary>
    /// <param name="entityList">实体集合</param>
    protected FilterNode(IList<T> entityList)
    {
        this.entityList = entityList;
    }

    /// <summary>
    /// 绑定实体集合
    /// </summary>
    protected void BindList(IList<T> entityList)
    {
        this.entityList = entityList;
    }

    /// <summary>
    /// 绑定实体集合，并把节点读取的字段名加入fieldList。
    /// </summary>
    internal abstract void Bind(IList<T> entityList, List<string> fieldList);

    /// <summary>
    /// 不依赖实体计算节点的值
    /// </summary>
    internal abstract object Eval();

    /// <summary>
    /// 对指定实体计算节点的值
    /// </summary>
    internal abstract object Eval(T entity);

    /// <summary>
    /// 节点的值是否与实体无关
    /// </summary>
    internal abstract bool IsConstant();

    /// <summary>
    /// 返回优化后的节点
    /// </summary>
    internal abstract FilterNode<T> Optimize();
}
